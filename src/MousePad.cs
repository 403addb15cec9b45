/*
 * Registers peripherals placed on this pad with the table the pad rests on. A colliding part in
 * the "table" group becomes the remembered table. A mouse, keyboard, microphone or joystick
 * touching the pad then fills that table's matching slot if it is empty, so a second item of the
 * same kind is ignored. On exit, the table is forgotten, or a slot is cleared when the leaving
 * part's itemName matches the registered one.
 */
using UnityEngine;

public class MousePad : MonoBehaviour
{
    Table _myTable;

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.GetComponent<Parts>() != null)
        {
            Parts part = collision.collider.GetComponent<Parts>();

            if (part.item.itemGroup == "table")
            {
                // If that collider has no Table component, _myTable becomes null and nothing
                // registers.
                _myTable = collision.collider.GetComponent<Table>();
            }

            // Parts that touched the pad before the table was known are not registered until they
            // collide again.
            if (_myTable != null)
            {
                if (part.item.itemGroup == "mouse")
                {
                    if (_myTable._mouse == null) _myTable._mouse = collision.collider
                        .GetComponent<Parts>();
                }

                if (part.item.itemGroup == "keyboard")
                {
                    if (_myTable._keyboard == null)
                        _myTable._keyboard = collision.collider.GetComponent<Parts>();
                }


                if (part.item.itemGroup == "microphone")
                {
                    if (_myTable._microphone == null)
                        _myTable._microphone = collision.collider.GetComponent<Parts>();
                }

                if (part.item.itemGroup == "joystick")
                {
                    if (_myTable._joystick == null)
                        _myTable._joystick = collision.collider.GetComponent<Parts>();
                }
            }
        }
    }

    private void OnCollisionExit(Collision collision)
    {
        if (collision.collider.GetComponent<Parts>() != null)
        {
            Parts part = collision.collider.GetComponent<Parts>();

            // Forgetting the table leaves its slots filled, since later exits no longer reach it.
            if (part.item.itemGroup == "table")
            {
                _myTable = null;
            }

            if (part.item.itemGroup == "mouse")
            {
                if (_myTable != null)
                {
                    if (_myTable._mouse != null)
                    {
                        // Matching is by itemName rather than by object, so any part with the same
                        // name clears the slot.
                        if (_myTable._mouse.item.itemName ==
                            collision.collider.GetComponent<Parts>().item.itemName)
                            _myTable._mouse = null;
                    }
                }
            }

            if (part.item.itemGroup == "keyboard")
            {
                if (_myTable != null)
                {
                    if (_myTable._keyboard != null)
                    {
                        if (_myTable._keyboard.item.itemName ==
                            collision.collider.GetComponent<Parts>().item.itemName)
                        {
                            _myTable._keyboard = null;
                        }
                    }
                }
            }

            if (part.item.itemGroup == "microphone")
            {
                if (_myTable != null)
                {
                    if (_myTable._microphone != null)
                    {
                        if (_myTable._microphone.item.itemName ==
                            collision.collider.GetComponent<Parts>().item.itemName)
                            _myTable._microphone = null;
                    }
                }
            }

            if (part.item.itemGroup == "joystick")
            {
                if (_myTable != null)
                {
                    if (_myTable._joystick != null)
                    {
                        if (_myTable._joystick.item.itemName ==
                            collision.collider.GetComponent<Parts>().item.itemName)
                            _myTable._joystick = null;
                    }
                }
            }
        }
    }
}
