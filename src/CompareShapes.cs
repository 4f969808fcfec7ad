/*
 * Judges a player's pairing of a hole with a block spawner. A match on both shape and colour
 * replaces the spawner's block, changes the hole's sprite and raises OnNewPoint; any mismatch
 * raises OnLifeLost.
 */
using UnityEngine;

public class CompareShapes : MonoBehaviour
{
    public event System.Action OnNewPoint;
    public event System.Action OnLifeLost;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void BlockInHole(GameObject hole, GameObject block)
    {
        // Both shapeArt and shapeColor must be equal, so the right shape in the wrong colour
        // counts as a miss.
        if (hole.GetComponent<Hole>().shapeArt == block.GetComponent<BlockSpawner>().block.GetComponent<Block>().shapeArt && hole.GetComponent<Hole>().shapeColor == block.GetComponent<BlockSpawner>().block.GetComponent<Block>().shapeColor)
        {
            Destroy(block.GetComponent<BlockSpawner>().block);
            block.GetComponent<BlockSpawner>().CreateBlock();
            hole.GetComponent<Hole>().ChangeSprite();
            OnNewPoint?.Invoke();
        }
        else
        {
            OnLifeLost?.Invoke();
        }
    }
}
