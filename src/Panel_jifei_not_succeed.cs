using UnityEngine;

public class Panel_jifei_not_succeed : MonoBehaviour {

    // Use this for initialization
    void Start()
    {
        // Removes the panel three seconds after its first Start.
        Destroy(gameObject, 3.0f);
    }

    // Update is called once per frame
    void Update()
    {
    }
}
