using UnityEngine;

/// <summary>
/// Marker under the rider while the precision power-up runs; NewsPapers then aims at the nearest good
/// mailbox.
/// </summary>
public class PrecisionPowerup : MonoBehaviour
{
}
