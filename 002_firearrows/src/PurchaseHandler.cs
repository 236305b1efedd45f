using UnityEngine;

/// <summary>
/// Named only as the type of AdsManager.instance.
/// </summary>
public class PurchaseHandler : MonoBehaviour
{
}
