using UnityEngine;

/// <summary>
/// The wolf's patrol, switched off when it bites.
/// </summary>
public class PatrolBehavior1 : MonoBehaviour {
}
