using UnityEngine;

/// <summary>
/// Keeps this object alive across scene loads, so anything hung on it survives level changes.
/// </summary>
public class dntDestroyed : MonoBehaviour {

    void Awake() {

        DontDestroyOnLoad(transform.gameObject);

    }
}
