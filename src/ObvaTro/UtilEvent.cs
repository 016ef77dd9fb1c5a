/*
 * IMGUI input helpers that read Event.current, so they are meant to be called while Unity
 * processes GUI events; rectangles and mouse positions are in GUI coordinates.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

namespace ObvaTro {
    // 이벤트 관련 
    public static class UtilEvent
    {
        // 마우스 or 터치
        public static bool IsMouseOn(Rect rect)
        {
            return rect.Contains(Event.current.mousePosition);
        }

        public static bool IsClicked(Rect rect)
        {
            return (Event.current.type == EventType.MouseDown) && IsMouseOn(rect);
        }

        public static bool IsEnterPressed()
        {
            if (Event.current.isKey)
            {
                if ((Event.current.keyCode == KeyCode.Return) || (Event.current.keyCode == KeyCode.KeypadEnter))
                {
                    return true;
                }
            }
            return false;
        }

        public static bool IsInputUnsignedNumber()
        {
            // Non-key events return true; a key event returns false unless its character is a
            // digit. For example, '7' passes, while 'a' or a control key with no character fails.
            if (Event.current.isKey)
            {
                char c = Event.current.character;
                if ((c < '0') || (c > '9'))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
