/*
 * Records which dialog button was pressed, numbered 0 to 2, or Cancel as 3.
 */
using UnityEngine;


public enum NativeDialogResult
{
    Button1 = 0,
    Button2 = 1,
    Button3 = 2,
    Cancel = 3
}
