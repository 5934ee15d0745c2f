/*
 * Hook that deliberately triggers a crash through PerformCrash.
 */
using UnityEngine;

public interface ICrashLogFactory {

    void PerformCrash();
}
