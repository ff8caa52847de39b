/*
 * Pigs wander along one world axis at a time. Start picks a random direction, and Update moves and
 * turns the object along it each frame. Trigger contacts flip a direction to its opposite through
 * DirectionRevert, and two helpers convert between directions and integer codes.
 */
using UnityEngine;

public class PigMovement : MonoBehaviour {
	private int pigValue;
    public enum dir
    {
        none,
        left,
        right,
        forward,
        backward
    }

    public dir MoveDirection;
    public float speed = 5f;  //speed
    private void Start()
    {
        // Random.Range with int arguments excludes the upper bound, so the roll is 1 to 4, one
        // value per moving direction.
        pigValue = Random.Range(1, 5);
        if (pigValue == 1)
        {
            MoveDirection = dir.left;
        }
        else if(pigValue == 2)
        {
            MoveDirection = dir.right;
        }
        else if (pigValue == 3)
        {
            MoveDirection = dir.backward;
        }
        else if (pigValue == 4)
        {
            MoveDirection = dir.forward;
        }
        else
        {
            MoveDirection = dir.left;
        }
    }

    // Update is called once per frame
    void Update () {
        // Movement is scaled by Time.deltaTime, so speed is in units per second at any frame rate;
        // none matches no branch and leaves the pig still.
        if (MoveDirection == dir.left)
        {
            transform.position += Vector3.left * speed * Time.deltaTime;
            transform.eulerAngles = new Vector3(0, -180, 0);
        }
        else if (MoveDirection == dir.right)
        {
            transform.position += Vector3.right * speed * Time.deltaTime;
            transform.eulerAngles = new Vector3(0, 0, 0);
        }
        else if (MoveDirection == dir.forward)
        {
            transform.position += Vector3.forward * speed * Time.deltaTime;
            transform.eulerAngles = new Vector3(0, -90, 0);
        }
        else if (MoveDirection == dir.backward)
        {
            transform.position += Vector3.back * speed * Time.deltaTime;
            transform.eulerAngles = new Vector3(0, 90, 0);
        }
    }
    private void OnTriggerEnter(Collider col)
    {
        // On touching another pig, it is that pig whose direction is reversed; on touching a wall,
        // this pig reverses itself.
        if (col.gameObject.tag == "Pig")
        {
            DirectionRevert(col.gameObject);
        }
        if (col.gameObject.tag == "Wall")
        {
            DirectionRevert(this.gameObject);
        }
    }
    public int DirectionValue (dir _dir)
    {
        if (_dir == dir.left)
        {
            return 1;
        }
        else if (_dir == dir.right)
        {
            return 2;
        }
        else if (_dir == dir.forward)
        {
            return 3;
        }
        else if (_dir == dir.backward)
        {
            return 4;
        }
        return 0;
    }
    /// <summary>
    /// Codes run in a different order from DirectionValue, so
    /// ValueDirection(DirectionValue(dir.left)) gives dir.right: 1 maps to the opposite direction.
    /// Any value outside 1 to 4 gives none.
    /// </summary>
    public dir ValueDirection(int value)
    {
        if (value == 1)
        {
            return dir.right;
        }
        else if (value == 2)
        {
            return dir.left;
        }
        else if (value == 3)
        {
            return dir.backward;
        }
        else if (value == 4)
        {
            return dir.forward;
        }
        return dir.none;
    }
    public void DirectionRevert(GameObject go)
    {
        // The current direction is read once; none has no branch and stays unchanged.
        PigMovement c = go.GetComponent<PigMovement>();
        if (c.MoveDirection == dir.left)
        {
            go.GetComponent<PigMovement>().MoveDirection = dir.right;
        }
        else if (c.MoveDirection == dir.right)
        {
            go.GetComponent<PigMovement>().MoveDirection = dir.left;
        }
        else if (c.MoveDirection == dir.forward)
        {
            go.GetComponent<PigMovement>().MoveDirection = dir.backward;
        }
        else if (c.MoveDirection == dir.backward)
        {
            go.GetComponent<PigMovement>().MoveDirection = dir.forward;
        }
    }
}
