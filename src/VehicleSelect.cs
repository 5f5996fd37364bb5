using UnityEngine;

public class VehicleSelect : MonoBehaviour
{
    /// <summary>The selected car's index, set in the scene.</summary>
    public int ID;
}
