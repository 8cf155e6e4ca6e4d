/*
 * Formats typed digits as a phone number of the form "(123) 456-7890". Each digit is appended
 * according to how long the text already is. The brackets, space and dash are inserted at fixed
 * lengths, and the caret is placed after the new text. Any other character is rejected by
 * returning char 0.
 */
using UnityEngine;

namespace TMPro
{
    [System.Serializable]
    public class TMP_PhoneNumberValidator : TMP_InputValidator
    {
        public override char Validate(ref string text, ref int pos, char ch)
        {
            Debug.Log("Trying to validate...");
            if (ch < '0' || ch > '9')

                return (char)0;

            int l = text.Length;

            // The loop runs every case from 0 up to the current length. Text changes only in the
            // case equal to the length, and pos ends with that last case's value. For example,
            // "(12" has length 3: case 3 appends the digit and ") " to give "(123) ", and pos
            // becomes 6.
            for (int i = 0; i < l + 1; i++)
            {
                switch (i)
                {
                    case 0:
                        // An empty text gets the opening bracket plus the digit, leaving the caret
                        // at 2.
                        if (i == l) text = "(" + ch;
                        pos = 2;
                        break;
                    case 1:
                        if (i == l) text = text + ch;
                        pos = 2;
                        break;
                    case 2:
                        if (i == l) text = text + ch;
                        pos = 3;
                        break;
                    case 3:
                        if (i == l) text = text + ch + ") ";
                        pos = 6;
                        break;
                    case 4:
                        // Cases 4, 5 and 9 add separators that are missing from shorter,
                        // hand-edited text, so the layout still comes out right.
                        if (i == l) text = text + ") " + ch;
                        pos = 7;
                        break;
                    case 5:
                        if (i == l) text = text + " " + ch;
                        pos = 7;
                        break;
                    case 6:
                        if (i == l) text = text + ch;
                        pos = 7;
                        break;
                    case 7:
                        if (i == l) text = text + ch;
                        pos = 8;
                        break;
                    case 8:
                        if (i == l) text = text + ch + "-";
                        pos = 10;
                        break;
                    case 9:
                        if (i == l) text = text + "-" + ch;
                        pos = 11;
                        break;
                    case 10:
                        if (i == l) text = text + ch;
                        pos = 11;
                        break;
                    case 11:
                        if (i == l) text = text + ch;
                        pos = 12;
                        break;
                    case 12:
                        if (i == l) text = text + ch;
                        pos = 13;
                        break;
                    case 13:
                        if (i == l) text = text + ch;
                        pos = 14;
                        break;
                    // Once the text is 14 or more characters long, no case appends anything. pos
                    // stays at 14 from case 13, and the digit is still returned.
                    default:
                        break;
                }
            }

            return ch;
        }
    }
}
