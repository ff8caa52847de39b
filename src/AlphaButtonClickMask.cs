using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The purpose of this script is to set the click zone of a UI image to be defined by its non transparent pixels.
/// This script goes on any UI element with an Image component, that has
/// a texture where the alpha of the non clickable area is small (or 0)
///
/// Select the Image on its texture (Sprite, PNG with transpartency),
/// expand the texture to Advanced, tick Read/Write Enabled, apply and close.
/// </summary>
public class AlphaButtonClickMask : MonoBehaviour, ICanvasRaycastFilter
{

    // Image in current gameObject
    protected Image _image;

    // On start, we make sure that your image is correctly defined.
    public  void Start()
    {
        // The Image must have a sprite assigned, or the next line throws.
        _image = GetComponent<Image>();
        
        // Check if the texture is readable
        Texture2D sourceTex = _image.sprite.texture;
        
        // Throws an exception if this is not readable and tells us where the problem is.
        bool thisShouldThrowAnUnityException = false;
        if (sourceTex != null)
        {
            try
            {
                // Called only to provoke the exception for a texture without Read/Write enabled.
                // The pixels are discarded.
                sourceTex.GetPixels32();
            }
            catch (UnityException e)
            {
                Debug.LogError(e.Message);
                thisShouldThrowAnUnityException = true;
            }
        }
        else
            thisShouldThrowAnUnityException = true;

        if (thisShouldThrowAnUnityException)
            Debug.LogError("This script need an Image with a readbale Texture2D to work.");
    }

    // This is where the magic happens.
    // http://docs.unity3d.com/ScriptReference/UI.ICanvasRaycastFilter.html
    // Given a point and a camera is the raycast valid.
    public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
    {
        // Convert to image normalized local space
        Vector2 localPositionNorm;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(_image.rectTransform, sp, eventCamera, out localPositionNorm);

        // Calculate correct pivot
        Vector2 pivot = _image.rectTransform.pivot;

        // The local point is measured from the pivot, so adding the pivot gives 0..1 across the
        // rect. With pivot 0.5, width 200 and local x -100: 0.5 + (-100/200) = 0, the left edge.
        Vector2 localPositionPivot = new Vector2(pivot.x + (localPositionNorm.x / _image.rectTransform.rect.width),
                                            pivot.y + (localPositionNorm.y / _image.rectTransform.rect.height));

        // Convert to texture space
        Vector2 texturePosition = new Vector2(_image.sprite.rect.x + (localPositionPivot.x * _image.sprite.rect.width) ,
                                              _image.sprite.rect.y + (localPositionPivot.y * _image.sprite.rect.height));
        // Normalize
        texturePosition.x /= _image.sprite.texture.width;
        // Adding the sprite rect offset first keeps atlas sprites right. Dividing by the texture
        // size gives the 0..1 UV that GetPixelBilinear takes.
        texturePosition.y /= _image.sprite.texture.height;

        
        // Check at which alpha the texture is
        float alpha = _image.sprite.texture.GetPixelBilinear(texturePosition.x, texturePosition.y).a;

        // We want anything with an alpha higher than 0.1f to work as a click zone.
        return (alpha > 0.1f);
    }


}
