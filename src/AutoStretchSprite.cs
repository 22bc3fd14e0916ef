/*
 * Scales this object's sprite so it fills the main camera's orthographic view. It runs once in
 * Start, and again every physics step in FixedUpdate while ExecuteOnUpdate is set. With
 * KeepAspectRatio on, both axes get the larger of the two fit ratios, so the sprite covers the
 * whole view and overflows on one axis.
 */
using UnityEngine;

public class AutoStretchSprite : MonoBehaviour {

    public bool KeepAspectRatio = true;
    public bool ExecuteOnUpdate = true;

    // Use this for initialization
    void Start () {
        Resize(KeepAspectRatio);
    }
	
	// Update is called once per frame
	void FixedUpdate () {
        if (ExecuteOnUpdate)
        {
            Resize(KeepAspectRatio);
        }
    }

    private void Resize(bool keepAspect = false)
    {
        SpriteRenderer renderer = GetComponent<SpriteRenderer>();
        transform.localScale = new Vector3(1f, 1f, 1f);
        float width = renderer.sprite.bounds.size.x;
        float height = renderer.sprite.bounds.size.y;
        float worldScreenHeight = Camera.main.orthographicSize * 2f;
        // The view height is twice the orthographic size, and the width follows from the screen's
        // pixel ratio; for example, size 5 at 1920x1080 gives 10 units high and 10/1080*1920 ≈
        // 17.78 wide.
        float worldScreenWidth = worldScreenHeight/Screen.height * Screen.width;
        Vector3 vscale = new Vector3(1f, 1f, 1f);
        if (keepAspect)
        {
            // If the view needs 4x across but 3x up, the first branch wins and both axes get 4.
            if (worldScreenWidth / width > worldScreenHeight / height)
            {
                vscale.x = worldScreenWidth / width;
                vscale.y = vscale.x;
            }
            else
            {
                vscale.y = worldScreenHeight / height;
                vscale.x = vscale.y;
            }
        }
        else
        {
            vscale.x = worldScreenWidth / width;
            vscale.y = worldScreenHeight / height;
        }
        transform.localScale = vscale;
    }
}
