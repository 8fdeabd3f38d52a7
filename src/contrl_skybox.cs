/*
 * Lets other scripts swap the skybox material through a static instance; Start caches the Skybox
 * component and then asks total_all to apply the first material.
 */
using UnityEngine;

public class contrl_skybox : MonoBehaviour {
    public static contrl_skybox instance;
    private Skybox skybox_comp;
   
	// Use this for initialization
	void Start () {
        instance = this;
        skybox_comp = gameObject.GetComponent<Skybox>();
        control_show_on_enter();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void control_show_on_enter()
    {
        total_all.instance.reset_Skybox();
    }

    public void toggle_skybox( Material _material)
    {
        skybox_comp.material = _material;
    }
}
