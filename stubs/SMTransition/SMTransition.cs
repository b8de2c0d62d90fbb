// Stand-in for the scene-transition asset's transition component: its transition lasts one second
// of game time, counted from its first frame, and at the end it loads the scene named screenId.
using UnityEngine;
using UnityEngine.SceneManagement;

public class SMTransition : MonoBehaviour
{
    const float Duration = 1f;

    public string screenId;

    float elapsed;
    bool ended;

    void Update()
    {
        if (ended) return;
        elapsed += Time.deltaTime;
        if (elapsed < Duration) return;
        ended = true;
        if (string.IsNullOrEmpty(screenId)) Debug.LogError("SMTransition: no screenId to load.");
        else SceneManager.LoadScene(screenId);
    }
}
