/*
 * Chase camera that, each LateUpdate, eases its yaw and height toward the target's, places itself
 * distance units behind the target along the eased yaw, and looks at the target. Running in
 * LateUpdate lets the target finish its own movement for the frame first.
 */
using UnityEngine;
using UnityEngine.UI;

public class SmoothFollow : MonoBehaviour
{
    [SerializeField]
    private Transform target;
    [SerializeField]
    private float      rotationDamping;
    [SerializeField]
    private float      heightDamping;
    [SerializeField]
    private float      distance = 10.0f;
    [SerializeField]
    private float      height = 5.0f;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void LateUpdate()
    {
        if (!target)
            return;

        float   wantedRotationAngle = target.eulerAngles.y;
        float   wantedHeight = target.position.y + height;

        float   currentRotationAngle = transform.eulerAngles.y;
        float   currentHeight = transform.position.y;

        // damping times deltaTime is the fraction of the gap closed this frame: a damping of 2 at
        // 60 fps closes about 3.3% per frame. LerpAngle turns the short way across 0/360.
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

        Quaternion  currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

        transform.position = target.position;
        // Steps back from the target along the eased forward direction; the height is then
        // overwritten with the eased value.
        transform.position -= (currentRotation * Vector3.forward * distance);
        transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);

        transform.LookAt(target);
    }

}
