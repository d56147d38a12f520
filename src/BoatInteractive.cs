/*
 * A boat interaction whose Use always returns false, whose IsUsing is always true, and whose
 * not-using key is "need_map".
 */
using UnityEngine;
using Assets.Scripts.Models.Interactive;

public class BoatInteractive : MonoBehaviour, IBaseInteractive  {

    public string IsNotUsingLocalization { get { return "need_map"; } }
    // Use this for initialization
    void Start()
    {
        
    }

    public bool IsUsing()
    {
        return true;
    }

    public bool Use()
    {
        return false;
    }
}
