using UnityEngine;

public class TestButton : MonoBehaviour
{
    public GameObject DialogBox;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    
    public void OnClick() {
        // Only constructs a ReadPaper; the result is not kept.
        new ReadPaper();
    }
}
