/*
 * Moves the object with the pointer while it is dragged.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SimpleDrag : MonoBehaviour, IBeginDragHandler,IDragHandler  {
    Vector3 offset;
    public void OnBeginDrag(PointerEventData eventData)
    {
        // Keeping the grab offset stops the object's pivot from jumping to the cursor.
        offset = transform.position - Camera.main.ScreenToWorldPoint(Input.mousePosition);
    }

    public void OnDrag(PointerEventData eventData)
    {
        transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition)+offset;
    }
}
