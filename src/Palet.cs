using UnityEngine;

/// <summary>
/// The puck's state. An aggressive puck does not break a BreakableWall.
/// </summary>
public class Palet : MonoBehaviour
{
    public bool isAggro;
}
