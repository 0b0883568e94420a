using UnityEngine;

public class WaterScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Left()
    {
        // localRotation.y is a quaternion component, not degrees. For yaw alone, 0.7 is about 89°.
        if(transform.localRotation.y < 0.7)
        transform.Rotate(0, 2, 0);
    }

    public void Right()
    {
        if(transform.localRotation.y >0.1)
        transform.Rotate(0, -2, 0);
    }

    public void Down()
    {
        if(transform.localRotation.x<0.55)
        transform.Rotate(2, 0, 0);
    }

    public void Up()
    {
        if(transform.localRotation.x > 0.05)
        transform.Rotate(-2, 0, 0);
    }
}
