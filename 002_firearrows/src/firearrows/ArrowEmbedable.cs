/*
 * Marker component: arrows stop and stick in objects that carry it.
 */
using UnityEngine;

namespace firearrows{
public class ArrowEmbedable : MonoBehaviour 
{

}
}
