/*
 * Single EditorSetup hook for objects that need setup done in the editor.
 */
using UnityEngine;

public interface IEditorSetup {

    void EditorSetup();
}
