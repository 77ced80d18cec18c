/*
 * Spins the object around z at speed degrees per second.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class RotateSelf : MonoBehaviour
{
    public int speed;
    private void Update()
    {
        transform.Rotate (0, 0 , speed * Time.deltaTime);
    }
}
