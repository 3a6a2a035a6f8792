/*
 * Billboards the object toward the camera each frame. It looks at a point one unit along the
 * camera's back direction, or its forward direction if reverseFace is set. Up is the chosen axis
 * rotated by the camera.
 */
using UnityEngine;

public class CameraFacing : MonoBehaviour
{
  private Camera referenceCamera;
  public bool reverseFace = false; 
  public enum Axis { up, down, left, right, forward, back };
  public Axis axis = Axis.up; 
 
  /// <summary>
  /// Maps the enum to a unit vector; up and any unlisted value give Vector3.up.
  /// </summary>
  public Vector3 GetAxis (Axis refAxis)
  {
    switch (refAxis)
    {
      case Axis.down:
          return Vector3.down;
      case Axis.forward:
          return Vector3.forward;
      case Axis.back:
          return Vector3.back;
      case Axis.left:
          return Vector3.left;
      case Axis.right:
          return Vector3.right;
    }

    // default is Vector3.up
    return Vector3.up;
   }

   void Awake () 
   {
      // Camera.main is the first enabled camera tagged MainCamera; one must exist at Awake, as
      // Update uses it unchecked.
      if (!referenceCamera) {
        referenceCamera = Camera.main;
      }
   }

   void Update ()
   {
      Vector3 targetPos = transform.position + referenceCamera.transform.rotation * (reverseFace ? Vector3.forward : Vector3.back);
      
      Vector3 targetOrientation = referenceCamera.transform.rotation * GetAxis(axis);
 
      transform.LookAt(targetPos, targetOrientation);
   }
}
