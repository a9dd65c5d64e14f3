using SFB;
using UnityEngine;
using UnityEngine.UI;

public class BtnShare : MonoBehaviour
{
    public Texture2D tex;

    // Start is called before the first frame update
    void Start()
    {
        Button btn = GetComponentInChildren<Button>();
        btn.onClick.AddListener(() =>
        {
            // The dialog opens in the drive root with "freedark.png" as the suggested name;
            // cancelling can leave the path empty, and that is passed on unchecked.
            string path = StandaloneFileBrowser.SaveFilePanel("Save texture", "C:\\", "freedark", "png");
            SFun.SaveTextureToFile(tex, path);
        });
    }

    // Update is called once per frame
    void Update()
    {
    }
}
