using UnityEngine;

/// <summary>
/// Behaviour that every clickable collider is expected to carry.
/// </summary>
public class MainShurikenCtrl : MonoBehaviour {

    /// <summary>
    /// While true, the object can be neither dragged nor merged.
    /// </summary>
    public bool isMargnet;
}
