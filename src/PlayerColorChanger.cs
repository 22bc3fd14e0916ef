/*
 * Lets a click on a colour-picker image recolour a material: the clicked screen position, shifted
 * by paramX and paramY, is sampled from the UI texture's image.
 */
using UnityEngine;

public class PlayerColorChanger : MonoBehaviour
{
    public int paramX;
    public int paramY;
    public UITexture uiTexture;
    Texture2D colorPicker;
    public Material itemColor;
    int imageWidth;
    int imageHeight;
    Material matCar;
    MeshRenderer meshCar;
    public GameObject car;
    void Start ()
    {
        imageWidth = uiTexture.width;
        imageHeight = uiTexture.height;
        colorPicker = (Texture2D)uiTexture.mainTexture;
    }

    void Update ()
    {
    }
    
    public void OnClick()
    {
        
        Vector3 screenPos = Input.mousePosition;
        int x = (int)(screenPos.x);
        int y = (int)(screenPos.y);
        // GetPixel needs a readable texture. Setting the colour on the material itself changes
        // every renderer that uses this same material.
        Color pickedColor = colorPicker.GetPixel(x + paramX, y + paramY);
        itemColor.color = pickedColor;
        
        print("Plane Color: " + itemColor.color);
    }
}
