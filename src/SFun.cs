/*
 * Static helpers shared by the program's components: hierarchy lookup and reordering, UI sizes,
 * sprite-to-texture copying, hex color conversion, an internet check, the system language code,
 * PNG saving and terrain splat swapping. None of the methods keep state. checkInternetConnection
 * is a coroutine: callers run it with StartCoroutine and get its result through the callback.
 */
using System.Collections;
using UnityEngine;

public class SFun
{
    public static GameObject getChildGameObject(GameObject fromGameObject, string withName)
    {
        // Passing true includes inactive children. The search also covers fromGameObject itself,
        // and the first match in the returned order wins; null when none matches.
        Transform[] ts = fromGameObject.transform.GetComponentsInChildren<Transform>(true);
        foreach (Transform t in ts) if (t.gameObject.name == withName) return t.gameObject;
        return null;
    }
    
    public static GameObject getParentGameObject(GameObject fromGameObject, int count)
    {
        Transform t = fromGameObject.transform;
        // Walks up count parents, so count 0 returns fromGameObject itself.
        for (int i = 0; i < count; i++)
        {
            t = t.parent;
        }
        return t.gameObject;
    }

    public static Texture2D textureFromSprite(Sprite sprite)
    {
        // Only a sprite whose width differs from its texture's, such as an atlas cut, gets a new
        // texture copied from textureRect. Otherwise the shared texture itself is returned.
        if (sprite.rect.width != sprite.texture.width)
        {
            Texture2D newTexture = new Texture2D((int)sprite.rect.width, (int)sprite.rect.height);
            Color[] newColors = sprite.texture.GetPixels((int)sprite.textureRect.x,
                                                         (int)sprite.textureRect.y,
                                                         (int)sprite.textureRect.width,
                                                         (int)sprite.textureRect.height);
            newTexture.SetPixels(newColors);
            newTexture.Apply();
            return newTexture;
        }
        else
            return sprite.texture;
    }
    public static string ColorToHex(Color32 color)
    {
        // Alpha is dropped, so Color32(255, 128, 0, a) gives "FF8000".
        return color.r.ToString("X2") + color.g.ToString("X2") + color.b.ToString("X2");
    }
    
    public static Color HexToColor(string hex)
    { 
        // Reads six characters as RR GG BB with no leading '#'. "FF8000" gives (255, 128, 0) at
        // full alpha, which reverses ColorToHex.
        byte r = byte.Parse(hex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
        byte g = byte.Parse(hex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
        byte b = byte.Parse(hex.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
        return new Color32(r, g, b, 255); 
    }

    //Проверка интернет соединения
    public static IEnumerator checkInternetConnection(System.Action<bool> action){
        WWW www = new WWW("http://google.com");
        yield return www;
        // Any request error reports false, not only a missing connection.
        if (www.error != null) {
            action (false);
        } else {
            action (true);
        }
        www.Dispose();
    }
    //Передвижение в иерархии
    public static void moveInHierarchy(int delta, GameObject go) {
        //возьмем объект
        
        int pos = go.transform.GetSiblingIndex();
        Debug.Log(pos);
        go.transform.SetSiblingIndex(pos + delta);
    }
//Размер ГО
    public static Vector2 getSizeGameObject(GameObject go) {
        RectTransform rt = go.GetComponent<RectTransform>();
        return rt.rect.size;
    }
    //Размер дочернего ГО в родительском
    public static Vector2 getSizeGameObjectChild(GameObject goParent, GameObject goChild) {
        RectTransform rtC = goChild.GetComponent<RectTransform>();
        return rtC.rect.size;
    }
    //Язык
    public static string systemLangShort() {
        // Takes the first two letters of the English culture name, lowercased, so "Russian
        // (Russia)" yields "ru".
        string res = System.Globalization.CultureInfo.InstalledUICulture.EnglishName.Substring(0, 2).ToLower();

        Debug.Log(res);
        Debug.Log(res == "ru");

        return res;
    } 

    //Сохранить текстуру в файл
    public static void SaveTextureToFile(Texture2D texture, string fileName)
    {
        System.IO.File.WriteAllBytes(fileName, texture.EncodeToPNG());
    }

    /// <summary>
    /// Сменить текстуру на террейне
    /// </summary>
    public static void UpdateTerrainTexture(TerrainData terrainData, int textureNumberFrom, int textureNumberTo)
    {
        // The swap is made on the fetched array, which is then assigned back so the terrain takes
        // the new order.
        var splatPrototypes = terrainData.splatPrototypes;
        SplatPrototype tmpSplat = splatPrototypes[textureNumberFrom];
        splatPrototypes[textureNumberFrom] = splatPrototypes[textureNumberTo];
        splatPrototypes[textureNumberTo] = tmpSplat;
        terrainData.splatPrototypes = splatPrototypes;
    }

    //Setting terrain texture
    public static void LoadTerrain(TerrainData terrain_data, int texture_level)
    {
        //Перезапись текстур террейна
        var splatPrototypes = terrain_data.splatPrototypes;
        // Swaps layer 0 with texture_level, which makes the chosen layer the first one;
        // texture_level 0 changes nothing.
        SplatPrototype tmpSplat = splatPrototypes[0];
        splatPrototypes[0] = splatPrototypes[texture_level];
        splatPrototypes[texture_level] = tmpSplat;
        terrain_data.splatPrototypes = splatPrototypes;
    }
}
