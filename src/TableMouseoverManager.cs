/*
 * Sets TheRexmaster2000's mouseOverGUI while the pointer is over the object this is attached to.
 * It does nothing when no instance exists.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TableMouseoverManager : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
	public void OnPointerEnter (PointerEventData eventData)
  {
    if (TheRexmaster2000.instance != null) {
  	 TheRexmaster2000.instance.mouseOverGUI = true;
    }
  }

  public void OnPointerExit (PointerEventData eventData)
  {
    if (TheRexmaster2000.instance != null) {
    TheRexmaster2000.instance.mouseOverGUI = false;
    }
  }
} 
