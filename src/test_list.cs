using UnityEngine;
using System.Collections.Generic;

public class test_list : MonoBehaviour {

    /// <summary>
    /// Serializable so each entry shows and is saved in the Unity inspector.
    /// </summary>
    [System.Serializable]
    public class positionSet
    {
        public string name;
        public Color colorText;
        public float x;
        public float y;
        public float sizeX;
        public float sizeY;
    }

    /// <summary>
    /// Initialised here so the list is never null, even with no entries.
    /// </summary>
    public List<positionSet> data_list = new List<positionSet>();
    

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
