/*
 * Hook that displays a NativeDialog described by the caller.
 */
using UnityEngine;


public interface INativeDialogFactory {

    void DisplayDialog(NativeDialog dialog);
}
