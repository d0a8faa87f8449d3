/*
 * On trigger entry, hides the entering collider's parent object, freezes time and shows the panel.
 */
using UnityEngine;

public class LoseDuoScript : MonoBehaviour
{
    public GameObject panel;

    void OnTriggerEnter(Collider collision)
    {
        Debug.Log(collision);
        Debug.Log(gameObject);
       
        collision.gameObject.transform.parent.gameObject.SetActive(false);
        Time.timeScale = 0;
        panel.SetActive(true);
    }
}
