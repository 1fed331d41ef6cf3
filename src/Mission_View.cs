using UnityEngine;

/// <summary>
/// Every method is empty, so this component has no behaviour.
/// </summary>
public class Mission_View : MonoBehaviour
{
    public Mission_View()
    {

    }

    private void Start()
    {
    }

    private void OnEnable()
    {
    }

    // Update is called once per frame
    private void Update()
    {
    
    }
}
