using UnityEngine;

/// <summary>
/// Opens a web page, such as the lantern activity's, outside the game.
/// </summary>
public class WebView : Singleton<WebView>
{
    private WebView() { }

    public void OpenUrl(string _url)
    {
        Application.OpenURL(_url);
    }
}
