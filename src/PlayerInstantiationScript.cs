/*
 * Spawns the selected wrestler as a child of this object on Awake. A holder tagged "MyPlayer" gets
 * the match prefab; any other holder gets the entrance prefab with the menu animator. The
 * inspector's local pose is then applied.
 */
using UnityEngine;

public class PlayerInstantiationScript : MonoBehaviour
{
    private int selectedPlayer;
    public Vector3 playerPosition;
    public Vector3 playerRotation;
    public Vector3 playerScale;

    private GameObject go;

    private void Awake()
    {
        // The selection is 1-based, so player 1 maps to array element 0.
        selectedPlayer = GameConstants.GetSelectedPlayer();

        if (gameObject.tag == "MyPlayer")
            go = Instantiate(PrefabsContainer.instance.Wrestlers[selectedPlayer - 1]);
        else
        {
            go = Instantiate(PrefabsContainer.instance.EntranceWrestlers[selectedPlayer - 1]);
            go.GetComponent<Animator>().runtimeAnimatorController = Resources.Load("MenuAnimationController") as RuntimeAnimatorController;
        }

        go.transform.parent = gameObject.transform;
        go.transform.localPosition = playerPosition;
        go.transform.localEulerAngles = playerRotation;
        go.transform.localScale = playerScale;
    }
}
