/*
 * Fades a background material and a set of cloud materials through their _BlendTextureFactor as
 * this object rises from ReferenceTransform toward MoonTransform. Outside the menu, each frame the
 * height above the reference is divided by the reference-to-moon distance to give the background
 * factor. The clouds use 2.9 times that value, and both are clamped to 0–1. OnEnable sets every
 * factor back to 0.
 */
using UnityEngine;
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;

public class ChangeBlendFactorOnMaterialsWhenClose : MonoBehaviour
{
    [SerializeField]
    private Material BackgroundMaterial;
    [SerializeField]
    private Material[] CloudMaterials;
    [SerializeField]
    private Transform ReferenceTransform;
    [SerializeField]
    private Transform MoonTransform;

    float m_newValueBackground, m_newValueCloud;

    void OnEnable()
    {
        ResetMaterials();
    }

    public void ResetMaterials()
    {
        BackgroundMaterial.SetFloat("_BlendTextureFactor", 0);
        foreach(var item in CloudMaterials) {
            item.SetFloat("_BlendTextureFactor", 0);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (ManagerController.Instance.PlayerMode != GameTaxonomy.PLAYER_MODE.MENU) {
            // Example: reference at y 0, moon at y 100, object at y 20 gives background 0.2 and
            // clouds 0.58. At y 40 the clouds reach 1.16 and are clamped to 1. Below the
            // reference, Mathf.Max gives 0.
            m_newValueBackground = (Mathf.Max(0f, transform.position.y - ReferenceTransform.position.y)) / Mathf.Abs(MoonTransform.position.y - ReferenceTransform.position.y);
            m_newValueCloud = 2.9f * m_newValueBackground;

            if (m_newValueBackground < 0)
                m_newValueBackground = 0;
            // The cloud factor reaches 1 at about a third of the way (1 / 2.9), while the
            // background needs the full distance.
            if (m_newValueBackground > 1)
                m_newValueBackground = 1;

            if (m_newValueCloud < 0)
                m_newValueCloud = 0;
            if (m_newValueCloud > 1)
                m_newValueCloud = 1;

            BackgroundMaterial.SetFloat("_BlendTextureFactor", m_newValueBackground);
            foreach (var item in CloudMaterials) {
                item.SetFloat("_BlendTextureFactor", m_newValueCloud);
            }
        }
    }
}
