/*
 * Marker component: hit callbacks are sent only to objects that carry it.
 */
using UnityEngine;

namespace firearrows{
public class ArrowTargetable : MonoBehaviour
{

}
}
