/*
 * Grows a UI element from zero width and height back to its scale at Awake each time it is
 * enabled. The x and y scales rise at m_scaleSpeed units per second.
 */
using UnityEngine;

[RequireComponent(typeof(RectTransform))]
public class UIScaleEffect : MonoBehaviour {

    private bool m_scalingHigher;
    private bool m_scalingLower;
    private RectTransform m_rectTransform;
    [SerializeField] private float m_scaleSpeed=0.3f;
    private Vector3 m_initialScale=Vector3.zero;
    private int m_sign = 1;

    void Awake()
    {
        m_rectTransform = GetComponent<RectTransform>();
        // Taken once in Awake, so this is the target scale for every later enable. The z scale is
        // never changed.
        m_initialScale = m_rectTransform.localScale;
    }

    void OnEnable()
    {
        m_sign = 1;
        m_scalingHigher = true;
        m_scalingLower = false;
        Vector3 scale = m_rectTransform.localScale;
        scale.x = scale.y = 0;
        m_rectTransform.localScale = scale;
    }

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        //scaled so the UI can be centered correctly
        if (m_scalingHigher || m_scalingLower)
        {
            Vector3 scale = m_rectTransform.localScale;
            // Example: with speed 0.3 and an initial scale of 1, growth takes about 1 / 0.3 ≈ 3.3
            // seconds. A frame that overshoots is clamped to the initial scale.
            scale.x += m_sign * (m_scaleSpeed) * Time.deltaTime;
            scale.y += m_sign * (m_scaleSpeed) * Time.deltaTime;

            if (m_scalingHigher)
            {
                if (scale.x > m_initialScale.x)
                    scale.x = m_initialScale.x;
                if (scale.y > m_initialScale.y)
                    scale.y = m_initialScale.y;

                // Both axes end clamped to m_initialScale and z is unchanged, so this equality
                // then holds and growth stops.
                if (scale == m_initialScale)
                {
                    m_scalingHigher = false;
                }
            }
            // The shrinking branch clamps at zero in the same way and stops once both axes reach
            // zero.
            if (m_scalingLower)
            {
                if (scale.x < 0)
                    scale.x = 0;
                if (scale.y < 0)
                    scale.y = 0;

                if (scale.x == 0 && scale.y == 0)
                    m_scalingLower = false;
            }
            m_rectTransform.localScale = scale;
        }
    }
}
