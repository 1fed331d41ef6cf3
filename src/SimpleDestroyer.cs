using UnityEngine;

public class SimpleDestroyer : MonoBehaviour
{
    [SerializeField]
    Transform PlayerTransform = null;

    [SerializeField]
    float DistanceToDestroy = 30;
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Checked every frame in 3D, so z separation counts; the object goes only once strictly
        // farther than the limit.
        if (Vector3.Distance(PlayerTransform.position, this.transform.position)
            > DistanceToDestroy)
        {
            Destroy(this.gameObject);
        }
    }
}
