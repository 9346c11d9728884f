/*
 * Touch camera control for a perspective main camera over a flat background of a given width and
 * height. One finger pans the camera at a rate scaled by its depth. Two fingers zoom, moving the
 * camera along its forward axis by the change in finger spread, with z clamped between minZ and
 * maxZ. After each change, FixBorder clamps x and y using the field of view and screen aspect.
 * Input is ignored while the game is over or buying, and moved touches also while a special weapon
 * is moving.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PinchZoom : TouchLogic
{

    float currDist;
    float lastDist;
    float zoomFactor;

    Vector2 currTouch1 = Vector2.zero;
    Vector2 lastTouch1 = Vector2.zero;
    Vector2 currTouch2 = Vector2.zero;
    Vector2 lastTouch2 = Vector2.zero;

    public float zoomSpeed = 5.0f;

    public float heightBG = 7.68f;
    public float widthBG = 10.24f;

    public float intialZ = -10.0f;
    public float maxZ = -5.0f;
    public float minZ = -10.0f;

    /// <summary>
    /// Width over height, computed once in Start; 1920×1080 gives about 1.78.
    /// </summary>
    float ratioScreen;
    // Use this for initialization
    void Start()
    {
        ratioScreen = (1.0f * Screen.width) / (1.0f * Screen.height);
    }

    public override void OnTouchMovedAnywhere()
    {
        if (Gameplay.GameData.Instance.IsGameOver)
        {
            return;
        }
        if (Gameplay.GameData.Instance.IsBuying)
        {
            return;
        }
        if (Gameplay.GameData.Instance.IsMovingSpecialWeapon)
        {
            return;
        }
        if (Input.touchCount == 1)
        {
            Move();
            return;
        }
        Zoom();
    }

    public override void OnTouchStayedAnywhere()
    {
        if (Gameplay.GameData.Instance.IsGameOver)
        {
            return;
        }
        if (Gameplay.GameData.Instance.IsBuying)
        {
            return;
        }
        if (Input.touchCount == 1)
        {
            Move();
            return;
        }
        Zoom();
    }

    void Zoom()
    {
        // Only the touch selected by currTouch is refreshed in a call; the other touch keeps the
        // values stored in an earlier call.
        switch (currTouch)
        {
            case 0:
                currTouch1 = Input.GetTouch(0).position;
                // The previous position is recovered by subtracting this frame's delta from the
                // current position.
                lastTouch1 = currTouch1 - Input.GetTouch(0).deltaPosition;
                break;
            case 1:
                currTouch2 = Input.GetTouch(1).position;
                lastTouch2 = currTouch2 - Input.GetTouch(1).deltaPosition;
                break;
        }

        // When currTouch is 0, both distances are zero, so zoomFactor is 0 and the camera does not
        // move.
        if (currTouch >= 1)
        {
            currDist = Vector2.Distance(currTouch1, currTouch2);
            lastDist = Vector2.Distance(lastTouch1, lastTouch2);
        }
        else
        {
            currDist = 0;
            lastDist = 0;
        }

        // Spreading fingers from 200 to 250 px gives +50, clamped to 30; at zoomSpeed 5 and 1/60 s
        // the camera moves 2.5 units. Unscaled time keeps zoom working at a time scale of 0.
        zoomFactor = Mathf.Clamp(currDist - lastDist, -30, 30);
        Camera.main.transform.Translate(Vector3.forward * zoomFactor * zoomSpeed * Time.unscaledDeltaTime);

        Vector3 pos = Camera.main.transform.position;

        // With an unrotated camera, forward increases z, so spreading the fingers moves toward
        // maxZ (-5 by default).
        if (pos.z > maxZ)
        {
            pos.z = maxZ;
        }
        else if (pos.z < minZ)
        {
            pos.z = minZ;
        }

        Camera.main.transform.position = pos;

        FixBorder();
    }

    void Move()
    {

        Vector3 pos = Camera.main.transform.position;
        float z = pos.z;

        // The factor is z/10: at z = -10 it is -1, so the camera moves against the finger's delta;
        // at z = -5 the pan runs at half speed.
        Camera.main.transform.Translate(Input.GetTouch(0).deltaPosition * Time.unscaledDeltaTime * z / 10f);

        FixBorder();
    }

    void FixBorder()
    {
        Vector3 pos = Camera.main.transform.position;

        float xPosition = pos.x;
        float yPosition = pos.y;
        float zPosition = pos.z;

        float fovRatio = Camera.main.fieldOfView;

        // Half of the visible height at the plane z = 0 is |z|·tan(fov/2); at z = -5 with a 60°
        // field of view that is about 2.89.
        float heightRatio = Mathf.Abs(zPosition) * Mathf.Tan(fovRatio / 2 * Mathf.Deg2Rad);
        float widthRatio = heightRatio * ratioScreen;

        // Continuing the example, 7.68/2 − 2.89 gives a limit of 0.95, so the camera's y is kept
        // within ±0.95.
        float heightLimit = heightBG / 2 - heightRatio;
        //vertical
        if (yPosition < -heightLimit)
        {
            pos.y = -heightLimit;
        }
        else if (yPosition > heightLimit)
        {
            pos.y = heightLimit;
        }

        float widthLimit = widthBG / 2 - widthRatio;
        //horizontal
        if (xPosition < -widthLimit)
        {
            pos.x = -widthLimit;
        }
        else if (xPosition > widthLimit)
        {
            pos.x = widthLimit;
        }

        Camera.main.transform.position = pos;
    }
}
