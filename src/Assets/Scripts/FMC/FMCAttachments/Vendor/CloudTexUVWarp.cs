/*
 * Scrolls an Image's texture sideways at a growing speed. Awake gives the Image its own copy of
 * its material. Each frame, Update writes uvSpeedX to that copy as the X offset, then adds
 * uvSpeedAccel per second to it.
 */
using UnityEngine;
using UnityEngine.UI;

public class CloudTexUVWarp : MonoBehaviour
{
    [Range(0, 1)]
    [SerializeField] float uvSpeedX = 2f;
    [SerializeField] float uvSpeedAccel = 2f;
    [SerializeField] Image cloudImage;
    [SerializeField] Material _material;

    Rect uvRect;
    
    void Awake()
    {
        cloudImage = GetComponent<Image>();
        uvRect = cloudImage.sprite.rect;
        // Editing a copied material keeps the offset change off any other Image that shares the
        // original material.
        _material = cloudImage.material = new Material(cloudImage.material);
    }

    private void Update()
    {
        if (_material != null)
        {
            _material.SetTextureOffset("_MainTex",new Vector2(uvSpeedX, 0));
            ScrollUV(uvSpeedAccel);

        }
    }

    void ScrollUV(float rate)
    {
        uvSpeedX += rate * Time.deltaTime;

    }
}
