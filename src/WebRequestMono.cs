/*
 * An empty MonoBehaviour that survives scene loads, so that HTTP task coroutines keep running.
 */
using UnityEngine;

public class WebRequestMono : MonoBehaviour
{
    public WebRequestMono()
    {
    }
    
    private void Start()
    {
        DontDestroyOnLoad(this);
    }

    private void Update()
    {

    }
}
