/*
 * Holds input validators that either accept a typed character, write it into the text and move the
 * caret, or reject it by returning char 0. The digit validator inserts at the caret. The phone
 * validator ignores the caret and appends to the end of the text, formatting it as "(xxx)
 * xxx-xxxx".
 */
using UnityEngine;



namespace TMPro
{
    /// <summary>
    /// Digit input validator - only allows digits from 0 to 9.
    /// </summary>
    [System.Serializable]
    public class TMP_DigitValidator : TMP_InputValidator
    {
        /// <summary>
        /// Accepts only ASCII 0 to 9, puts the digit into the text at the caret and moves the caret
        /// one place; returning char 0 rejects the key.
        /// </summary>
        public override char Validate(ref string text, ref int pos, char ch)
        {    
            if (ch >= '0' && ch <= '9')
            {
                text = text.Insert(pos, ch.ToString());
                pos += 1;
                return ch;
            }

            return (char)0;
        }
    }

    [System.Serializable]
    public class TMP_PhoneNumberValidator : TMP_InputValidator
    {
        /// <summary>
        /// Each call adds one digit, plus any separators, at the end of the text and sets pos just
        /// past it; the caret value passed in is overwritten.
        /// </summary>
        public override char Validate(ref string text, ref int pos, char ch)
        {
            Debug.Log("Trying to validate...");

            // Anything other than an ASCII digit is rejected before the text is touched.
            if (ch < '0' || ch > '9')
            {
                return (char)0;
            }

            int length = text.Length;

            // Only the iteration where i equals the current length appends; earlier iterations
            // just overwrite pos, so the last matching case decides the caret.
            for (int i = 0; i < length + 1; i++)
            {
                switch (i)
                {
                    // For empty text, the result is "(" plus the digit, with the caret at 2.
                    case 0: // (xxx) xxx-xxxx

                        if (i == length)
                            text = "(" + ch;
                        pos = 2;
                        break;
                    case 1:

                        if (i == length)
                            text = text + ch;
                        pos = 2;
                        break;
                    case 2:

                        if (i == length)
                            text = text + ch;
                        pos = 3;
                        break;
                    case 3:

                        // For example, with "(12" of length 3 a digit 3 gives "(123) " and a caret
                        // of 6, so the next digit lands at case 6.
                        if (i == length)
                            text = text + ch + ") ";
                        pos = 6;
                        break;
                    case 4:

                        // Cases 1, 4, 5 and 9 handle lengths that the normal flow skips, adding
                        // whichever separator is missing before the digit.
                        if (i == length)
                            text = text + ") " + ch;
                        pos = 7;
                        break;
                    case 5:

                        if (i == length)
                            text = text + " " + ch;
                        pos = 7;
                        break;
                    case 6:

                        if (i == length)
                            text = text + ch;
                        pos = 7;
                        break;
                    case 7:

                        if (i == length)
                            text = text + ch;
                        pos = 8;
                        break;
                    case 8:

                        if (i == length)
                            text = text + ch + "-";
                        pos = 10;
                        break;
                    case 9:

                        if (i == length)
                            text = text + "-" + ch;
                        pos = 11;
                        break;
                    case 10:

                        if (i == length)
                            text = text + ch;
                        pos = 11;
                        break;
                    case 11:

                        if (i == length)
                            text = text + ch;
                        pos = 12;
                        break;
                    case 12:

                        if (i == length)
                            text = text + ch;
                        pos = 13;
                        break;
                    case 13:

                        // The fourteenth character completes "(123) 456-7890"; at length 14 or
                        // more no case appends, yet the digit is still returned and the caret is
                        // left at 14.
                        if (i == length)
                            text = text + ch;
                        pos = 14;
                        break;
                }
            }

            return ch;
        }
    }
}
