/*
 * Follows the chosen bus from the camera "MainCamera". On start it activates the bus saved in
 * UserBus and deactivates the others; each frame it eases by speed towards a point height above
 * and behind that bus, and looks at it. GameOver raises and slows it when a level ends.
 */
using UnityEngine;

public class CarCamera : MonoBehaviour
{
    public GameObject[] UserBus;
    public float height;
    public float speed;
    private Transform target;

    void Start()
    {
        int chosen = PlayerPrefs.GetInt("UserBus");
        for (int i = 0; i < UserBus.Length; i++)
        {
            UserBus[i].SetActive(i == chosen);
        }
        target = UserBus[chosen].transform;
    }

    void LateUpdate()
    {
        Vector3 behind = target.rotation * Vector3.forward * -height;
        Vector3 point = target.position + behind + Vector3.up * height;
        transform.position = Vector3.Lerp(transform.position, point, speed);
        transform.LookAt(target);
    }
}
