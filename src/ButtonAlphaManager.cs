/*
 * Blocks UI raycast hits wherever the Image's sprite texture has zero alpha, so transparent parts
 * of a button ignore hovers and clicks.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonAlphaManager : MonoBehaviour, ICanvasRaycastFilter {
    private RectTransform rectTransform;
    private Image image;

    private void Awake () {
        rectTransform = transform as RectTransform;
        image = GetComponent<Image>();
    }

    public bool IsRaycastLocationValid (Vector2 screenPoint, Camera eventCamera) {
        Vector2 localPos;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTransform, screenPoint, eventCamera, out localPos);
        // Maps the local point to the 0..1 range across the rect; on a 200-wide rect with min x
        // -100, local x 0 gives 0.5.
        Vector2 normalizedPos = localPos - rectTransform.rect.min;
        normalizedPos.x /= rectTransform.rect.width;
        normalizedPos.y /= rectTransform.rect.height;
        Texture2D image_tex = image.sprite.texture;
        return image_tex.GetPixel((int)(normalizedPos.x * image_tex.width), (int)(normalizedPos.y * image_tex.height)).a > 0.0f;
    }
}
