/*
 * Component whose Start and Update hooks exist but do nothing.
 */
using UnityEngine;
using System;

[System.Serializable]
public class NewBehaviourScript : MonoBehaviour {
    public void Start()
    {
    }

    public void Update()
    {
    }
}
