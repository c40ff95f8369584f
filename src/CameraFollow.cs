using UnityEngine;

/// <summary>
/// Keeps the camera distance behind and height above playerCar, turned with it.
/// </summary>
public class CameraFollow : MonoBehaviour
{
    public Transform playerCar;
    public float distance;
    public float height;

    void Update()
    {
        if (playerCar == null)
        {
            return;
        }
        transform.position = playerCar.position + playerCar.rotation * new Vector3(0, height, -distance);
        transform.localRotation = playerCar.rotation;
    }
}
