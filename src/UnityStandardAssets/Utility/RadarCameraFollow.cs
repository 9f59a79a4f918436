using System;
using UnityEngine;
using UnityEngine.SceneManagement;
namespace UnityStandardAssets.Utility
{
    public class RadarCameraFollow : MonoBehaviour
    {
        //Target which have to be follow by camera.
        [SerializeField]
        public Transform target;

        //For Rotation of camera.
        [SerializeField]
        private float rotationDamping, heightDamping;// For Height.

        private RCC_Demo Rcc_demo;
        [SerializeField]
        private float distance = 14f, height = 23;

        void Start()
        {

            Debug.Log("Yes in Start Function");
            // A PlayerC-tagged object must already exist at Start; otherwise reading transform
            // throws.
            target = GameObject.FindGameObjectWithTag("PlayerC").transform;
            Invoke("SetDestination", 5f);

        }


        void Update()
        {


            if (target == null)
            {

            }
        }

        //Updates All the positions
        void LateUpdate()
        {
            if (target == null)
            {

            }

            //Finding optimum position. 

            if (!target)
                return;
            float wantedRotationAngle = target.eulerAngles.y;

            float currentHeight = transform.position.y;

            float currentRotationAngle = transform.eulerAngles.y;
            float wantedHeight = target.position.y + height;

            // Damp the rotation around the y-axis
            currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

            // Damp the height
            currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

            // Convert the angle into a rotation
            Quaternion currentRotation = Quaternion.Euler(90, currentRotationAngle, 0);

            // Set the position of the camera on the x-z plane to:
            // distance meters behind the target
            transform.position = target.position;
            // At pitch 90, forward maps to straight down, so this shift is purely vertical. The
            // next line then replaces y, leaving the camera directly above the target.
            transform.position -= currentRotation * Vector3.forward * distance;

            // Set the height of the camera
            transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);

            transform.rotation = currentRotation;
        }
    }
}
