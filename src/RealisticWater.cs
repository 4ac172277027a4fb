/*
 * Scrolls the main and bump textures together by an offset that grows with game time. For example,
 * at 100 s with speed 0.005 the offset is 0.5.
 */
using UnityEngine;

public class RealisticWater : MonoBehaviour {
	public float scrollSpeedX = 0.005f;
    public float scrollSpeedY = 0.005f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void FixedUpdate () {
float offsetX = Time.time * scrollSpeedX;
        float offsetY = Time.time * scrollSpeedY;
        GetComponent<Renderer>().material.SetTextureOffset ("_MainTex", new Vector2(offsetX, offsetY));
        GetComponent<Renderer>().material.SetTextureOffset ("_BumpMap", new Vector2(offsetX, offsetY));
	}
}
