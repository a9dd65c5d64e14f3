/*
 * Keeps the first instance alive across scene loads with a random background, and holds the static
 * item index; Drink fills only when it is 1.
 */
using UnityEngine;

public class Game : MonoBehaviour
{
    public static Game Instance;
    public SpriteRenderer bgRenderer;
    [HideInInspector]
    public static int itemIndex;
    [HideInInspector]
    public Drink drink;
    void Awake()
    {
        if(Instance == null) {
			DontDestroyOnLoad(this);
            Instance = this;
            UpdateBackground();
        }
    }

    #region  Start & Update
    void Start() {
    }

    void Update() {
    }
    #endregion

    private void UpdateBackground() {
        Sprite[] sprites = Resources.LoadAll<Sprite>("Sprites/bg_Sprites");
        // Integer Random.Range excludes its upper bound, so every loaded sprite can be picked.
        bgRenderer.sprite = sprites[Random.Range(0, sprites.Length)];
    }
}
