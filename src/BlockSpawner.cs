using UnityEngine;

public class BlockSpawner : MonoBehaviour
{
    public GameObject blockPrefab;
    public GameObject block;
    // Start is called before the first frame update
    void Start()
    {
        CreateBlock();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void CreateBlock()
    {
        // The block is parented to the spawner and placed at its position, so it moves with the
        // spawner's resolution shifts. The field holds only the most recent block.
        block = Instantiate(blockPrefab, this.transform.position, Quaternion.identity, this.transform);
    }
}
