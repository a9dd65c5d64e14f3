using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Drink : MonoBehaviour
{
    public SpriteRenderer drinkRenderer;

    public Transform waterline;
    public Camera cam;
    [SerializeField]
    private Transform pointLeftBottom, pointRightBottom, pointRightTop, pointLeftTop;
    private CornerPoint[] points = new CornerPoint[4];
    private float width, height;
    private float maxSpace;
    private float space;

    [Range(0, 100)]
    public float relativeSpace;

    private bool isFilling;
    private float fillRate;
    private float bandwidth;
    private float outflowRate;

    private bool isEmpty;

    public class CornerPoint {
        public Transform point;
        public CornerPoint left;
        public CornerPoint right;
    }

    public AudioClip inSound;
    private AudioSource inAudioSource;
    public AudioClip outSound;
    private AudioSource outAudioSource;
    private AudioSource shakeAudioSource;
    public AudioClip bubblesSound;
    public AudioClip shakeSound;
    public AudioClip thingsSound;

    [System.Serializable]
    public class Things {
        public GameObject prefab;
        [HideInInspector]
        public GameObject thing;
    }

    public Things[] things;

    private float timer;

    private float angleVelocity;

    #region Shaking

    private float accelerometerUpdateInterval;
    private float lowPassKernelWidthInSeconds;
    private float shakeDetectionThreshold;
    private float lowPassFilterFactor;
    private Vector3 lowPassValue;
    private Vector3 acceleration;
    private Vector3 deltaAcceleration;
    
    private bool isShaked;

    #endregion

    private void Start() {
		InitCorners();
		width = pointRightBottom.position.x - pointLeftBottom.position.x;
		height = pointLeftTop.position.y - pointLeftBottom.position.y;
        maxSpace = height * relativeSpace / 100f;
        space = maxSpace;
        bandwidth = width + height;

        InitSounds();

        accelerometerUpdateInterval = 1.0f / 60.0f;
        lowPassKernelWidthInSeconds = 1.0f;
        shakeDetectionThreshold = 0.7f;
        lowPassFilterFactor = accelerometerUpdateInterval / lowPassKernelWidthInSeconds;
        lowPassValue = Input.acceleration;
        Input.gyro.enabled = true;
    }

    private void Update() {
        UpdateShaking();
        if(Game.itemIndex == 1)
            Fill();
        UpdateLiquid();
        timer += Time.deltaTime;
        CheckThings();
    }

    private void FixedUpdate() {
        UpdateAcceleration();
    }

    private void UpdateAcceleration() {
        acceleration = Input.acceleration;
        lowPassValue = Vector3.Lerp(lowPassValue, acceleration, lowPassFilterFactor);
        deltaAcceleration = acceleration - lowPassValue;
        angleVelocity = Input.gyro.rotationRate.z;
    }

    private void UpdateShaking() {
#if UNITY_EDITOR
        if(Input.GetKeyDown(KeyCode.A)) {
            isShaked = true;
        } else {
            isShaked = false;
        }
#else
        if(deltaAcceleration.sqrMagnitude >= shakeDetectionThreshold) {
            isShaked = true;
            if(!shakeAudioSource.isPlaying)
                shakeAudioSource.Play();
        } else
            isShaked = false;
#endif
    }

    private void UpdateLiquid() {
        if(space == 0)
            isFilling = false;

        float liquidHeight = height - space;
        
        var pointLeft0 = points[0].point.position;
        var pointRight0 = points[1].point.position;
        var pointRight1 = pointRight0 + Vector3.up * liquidHeight;
        var pointLeft1 = pointLeft0 + Vector3.up * liquidHeight;

        UpdateLiquid(new Vector3[] {pointLeft0, pointRight0, pointRight1, pointLeft1});
    }

    private void UpdateLiquid(Vector3[] pointSeq) {
        Vector2[] colliderPoints = new Vector2[] {
            cam.ScreenToWorldPoint(cam.WorldToScreenPoint(pointSeq[0]) + Vector3.forward) - drinkRenderer.transform.position,
            cam.ScreenToWorldPoint(cam.WorldToScreenPoint(pointSeq[1]) + Vector3.forward) - drinkRenderer.transform.position,
            cam.ScreenToWorldPoint(cam.WorldToScreenPoint(pointSeq[2]) + Vector3.forward) - drinkRenderer.transform.position,
            cam.ScreenToWorldPoint(cam.WorldToScreenPoint(pointSeq[3]) + Vector3.forward) - drinkRenderer.transform.position
        };
        MeshFilter meshFilter = GetComponent<MeshFilter>();
        PolygonCollider2D polygonCollider2D = GetComponent<PolygonCollider2D>();
        polygonCollider2D.points = colliderPoints;
		meshFilter.mesh = polygonCollider2D.CreateMesh(true, false);
    }

    private void Fill() {
#if UNITY_EDITOR
        if(Input.GetMouseButtonDown(0))
            isFilling = true;
        else if(Input.GetMouseButtonUp(0))
            isFilling = false;
#else
        if(Input.touchCount > 0) {
            var touch = Input.GetTouch(0);
            if(touch.phase == TouchPhase.Began)
                isFilling = true;
            else if(touch.phase == TouchPhase.Ended)
                isFilling = false;
        } else {
            isFilling = false;
        }
#endif
        Filling();
    }

    private IEnumerator ThingsWait() {
        yield return new WaitForSeconds(1f);
        outAudioSource.PlayOneShot(thingsSound);
        outAudioSource.loop = false;
    }

    private void Filling() {
        if(!isFilling) {
            if(inAudioSource.isPlaying)
                inAudioSource.Stop();
            return;
        }
        bool bubbleIsPlaying = inAudioSource.isPlaying;
        if(!isShaked && !bubbleIsPlaying)
            inAudioSource.Play();
        else if(isShaked && bubbleIsPlaying)
            inAudioSource.Stop();
        if(angleVelocity != float.Epsilon) {
            space += angleVelocity / maxSpace * 1.2f;
            if(space < 0) space = 0;
        }
    }

    private void InitSounds() {
        var audioSources = GetComponentsInChildren<AudioSource>();
        inAudioSource = audioSources.GetElementAtName("InSound");
        outAudioSource = audioSources.GetElementAtName("OutSound");
        shakeAudioSource = audioSources.GetElementAtName("ShakeSound");
        inAudioSource.clip = bubblesSound;
        inAudioSource.loop = true;
        outAudioSource.clip = outSound;
        shakeAudioSource.clip = shakeSound;
        StartCoroutine(ThingsWait());
    }

    private void InitCorners() {
        pointLeftBottom.position = cam.ScreenToWorldPoint(cam.WorldToScreenPoint(pointLeftBottom.position) + Vector3.back * 5);
        pointRightBottom.position = cam.ScreenToWorldPoint(cam.WorldToScreenPoint(pointRightBottom.position) + Vector3.back * 5);
        pointRightTop.position = cam.ScreenToWorldPoint(cam.WorldToScreenPoint(pointRightTop.position) + Vector3.back * 5);
        pointLeftTop.position = cam.ScreenToWorldPoint(cam.WorldToScreenPoint(pointLeftTop.position) + Vector3.back * 5);
        points[0] = new CornerPoint() {point = pointLeftBottom};
        points[1] = new CornerPoint() {point = pointRightBottom};
        points[2] = new CornerPoint() {point = pointRightTop};
        points[3] = new CornerPoint() {point = pointLeftTop};

        points[0].left = points[3];
        points[0].right = points[1];

        points[1].left = points[0];
        points[1].right = points[2];

        points[2].left = points[1];
        points[2].right = points[3];

        points[3].left = points[2];
        points[3].right = points[0];
    }

    private void CheckThings() {
        if(timer >= 5f) {
            timer -= 5;
            foreach (var item in things) {
                item.thing = Instantiate(item.prefab, Vector3.zero, Quaternion.identity);
                item.thing.transform.SetParent(transform, false);
            }
        }
    }
}
