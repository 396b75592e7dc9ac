/*
 * Shows the assigned image while the pointer is over this UI object and hides it again when the
 * pointer leaves, using EventSystem pointer callbacks.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DisplayDucky : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    [SerializeField] Image duckies;
    public void OnPointerEnter(PointerEventData pointerEventData)
    {
        duckies.gameObject.SetActive(true);
    }

    public void OnPointerExit(PointerEventData pointerEventData)
    {
        duckies.gameObject.SetActive(false);
    }
}
