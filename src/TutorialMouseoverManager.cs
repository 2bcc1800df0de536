/*
 * Sets TutorialManager's mouseOverGUI flag while the pointer is over this element and clears it on
 * exit; does nothing when no instance exists.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TutorialMouseoverManager : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler {
    public void OnPointerEnter(PointerEventData eventData) {
        if (TutorialManager.instance != null) {
            TutorialManager.instance.mouseOverGUI = true;
        }
    }
    
    public void OnPointerExit(PointerEventData eventData) {
        if (TutorialManager.instance != null) {
            TutorialManager.instance.mouseOverGUI = false;
        }
    }
}
