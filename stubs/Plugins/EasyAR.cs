// Stand-in for the EasyAR plug-in: there is no camera image or tracker here. The AR session only
// switches between the back and the front camera (the front one is mirrored, so the engine's
// culling is inverted while it runs); the host's "found" and "lost" commands call OnFound and
// OnLost of the image target that tracks that name.
using UnityEngine;

namespace easyar
{
    public class ARSession : MonoBehaviour
    {
        public CameraDeviceType CameraType = CameraDeviceType.Back;

        public void SwitchCamera()
        {
            CameraType = CameraType == CameraDeviceType.Front ? CameraDeviceType.Back : CameraDeviceType.Front;
            GL.invertCulling = CameraType == CameraDeviceType.Front;
            Debug.Log("[easyar] camera " + CameraType);
        }
    }
}

namespace EasyAR
{
    public class ImageTargetController : MonoBehaviour
    {
        /// <summary>The name of the image the target tracks.</summary>
        public string TargetName;

        protected virtual void Start()
        {
        }

        /// <summary>The target is found: its children show.</summary>
        public virtual void OnFound()
        {
            SetChildrenActive(true);
        }

        /// <summary>The target is lost: its children hide.</summary>
        public virtual void OnLost()
        {
            SetChildrenActive(false);
        }

        void SetChildrenActive(bool active)
        {
            foreach (Transform child in transform)
            {
                child.gameObject.SetActive(active);
            }
        }
    }
}
