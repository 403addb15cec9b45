/*
 * A singleton that sets the system cursor to the hover or drag texture with the configured
 * hotspot, or back to the default. The instance whose Awake runs last is the one used.
 */
using UnityEngine;

public class CursorHoverManager : MonoBehaviour
{
    public static CursorHoverManager Instance;
    public Texture2D cursorTexture;
    public Texture2D cursorDrag;
    public CursorMode cursorMode;
    public Vector2 hotSpot = Vector2.zero;
    private void Awake()
    {
        Instance = this;
    }

    public void CursorHover()
    {
        Cursor.SetCursor(cursorTexture, hotSpot, cursorMode);
    }

    public void CursorDrag()
    {
        Cursor.SetCursor(cursorDrag, hotSpot, cursorMode);
    }
    public void CursorNormal()
    {
        // A null texture restores the system's default cursor.
        Cursor.SetCursor(null, Vector2.zero, cursorMode);
    }
}
