using UnityEngine;
using Polandball.Code.Controller;

/// <summary>
/// Terrain collision.
/// Ends the game when the player hits the terrain after having left it once.
/// </summary>
public class TerrainCollisionView : MonoBehaviour {
    /// <summary>
    /// Stays false until the player first leaves the terrain, so starting on the ground does not
    /// end the game; each game end sets it back to false.
    /// </summary>
    private bool manageCollision;
    // Use this for initialization
    void Start ()
    {
        ManagerController.Instance.GetRocketController().EndGameEvent += ResetTerrainCollider;
    }
    // Update is called once per frame
    void Update ()
    {
    }

    private void ResetTerrainCollider(Polandball.Code.Model.Taxonomy.GameTaxonomy.ENDGAME type)
    {
        manageCollision = false;
    }

    //Collision with terrain
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Only the player actor ends the game; objects without ActorTypeView are ignored.
        if (manageCollision && collision.gameObject.GetComponent<Polandball.Code.View.ActorTypeView>() != null && collision.gameObject.GetComponent<Polandball.Code.View.ActorTypeView>().GetActorType() == Polandball.Code.Model.Taxonomy.GameTaxonomy.ACTOR_TYPE.PLAYER)
        {
            ManagerController.Instance.GetRocketController().BeforeEndGame(Polandball.Code.Model.Taxonomy.GameTaxonomy.BEFORE_END_TYPE.COLLISION_TERRAIN);
        }
    }

    void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.GetComponent<Polandball.Code.View.ActorTypeView>() != null && collision.gameObject.GetComponent<Polandball.Code.View.ActorTypeView>().GetActorType() == Polandball.Code.Model.Taxonomy.GameTaxonomy.ACTOR_TYPE.PLAYER)
        {
            // Leaving the terrain arms the check, so the next touch counts as a crash.
            manageCollision = true;
        }
    }
}
