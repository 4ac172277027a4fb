/*
 * Moves the attacking shark forward and upward each frame until it touches anything, either
 * through a trigger or a collision. On that contact it stops, hides the object named Boat found in
 * Start and shows the blood overlay.
 */
using UnityEngine;

public class GameOver_Shark_Attack : MonoBehaviour

{
    public bool attack_completed;
    public GameObject Blood_on_Screen;
    public GameObject Player_stand;
    public string check_Game_over = "false";
    // Use this for initialization
    void Start()
    {
        check_Game_over = PlayerPrefs.GetString("check_Game_over");

        // This lookup replaces any Boat object assigned in the Inspector.
        Player_stand = GameObject.Find("Boat");
    }

    public float speed_forward = 50f;
    public float speed_up = 3f;
    // Update is called once per frame
    void Update()
    {


        if (!attack_completed)
        {
            // Translate moves along local axes and deltaTime makes the speeds per second, so the
            // defaults cover 50 units forward and 3 up each second.
            transform.Translate(Vector3.forward * Time.deltaTime * speed_forward);
            transform.Translate(Vector3.up * Time.deltaTime * speed_up);
        }
    }
    void OnTriggerEnter(Collider other)
    {
        attack_completed = true;
        Player_stand.SetActive(false);
        Blood_on_Screen.SetActive(true);
    }
    void OnCollisionEnter(Collision other)
    {

        attack_completed = true;
        Player_stand.SetActive(false);
        Blood_on_Screen.SetActive(true);

    }
}
