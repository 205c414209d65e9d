using UnityEngine;

public class MoveFog : MonoBehaviour
{
    // Whether the fog should be transitioned
    // to night or not
    private bool fogTransition;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (fogTransition)
        {
            MoveFogAtNight();
        }
        else
        {
            MoveFogAtDay();
        }

    }

    // Dark fog is coming into the scene
    public void MoveFogAtNight()
    {
        // Finding the gameobjects for the fog at all 4
        // contraints
        var rightFog = GameObject.Find("RightFog");
        var leftFog = GameObject.Find("LeftFog");
        var topFog = GameObject.Find("TopFog");
        var bottomFog = GameObject.Find("BottomFog");
        // Each fog edge moves inward by 0.05 units per frame until it passes its night limit, so
        // the speed depends on frame rate.
        if (rightFog.transform.position.x > -17f)
        {
            rightFog.transform.Translate(Vector3.left / 20);
        }
        if (leftFog.transform.position.x < 3f)
        {
            leftFog.transform.Translate(Vector3.right / 20);

        }
        if (topFog.transform.position.y > -12)
        {
            topFog.transform.Translate(Vector3.down / 20);

        }
        if (bottomFog.transform.position.y < 21.5)
        {
            bottomFog.transform.Translate(Vector3.up / 20);

        }


    }

    // The dark fog walks out of the scene
    public void MoveFogAtDay()
    {
        // Finding the gameobjects for the fog at all 4
        // contraints
        var rightFog = GameObject.Find("RightFog");
        var leftFog = GameObject.Find("LeftFog");
        var topFog = GameObject.Find("TopFog");
        var bottomFog = GameObject.Find("BottomFog");
        // Day retreat is about 0.33 units per frame, so the fog clears faster than it closed in.
        if (rightFog.transform.position.x < 0f)
        {
            rightFog.transform.Translate(Vector3.right / 3);
        }
        if (leftFog.transform.position.x > -14f)
        {
            leftFog.transform.Translate(Vector3.left / 3);

        }
        if (topFog.transform.position.y < 4)
        {
            topFog.transform.Translate(Vector3.up / 3);

        }
        if (bottomFog.transform.position.y > 5)
        {
            bottomFog.transform.Translate(Vector3.down / 3);

        }

    }

    public void setFogTransitionNight()
    {
        fogTransition = true;
    }

    public void setFogTransitionDay()
    {
        fogTransition = false;
    }
}
