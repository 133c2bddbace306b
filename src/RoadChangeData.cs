/*
 * Holds an integer swipeDir, which defaults to 0, plus a local transform and a box collider center
 * and size. Each field is serialized by key in declaration order.
 */
using UnityEngine;

    public class RoadChangeData :IDataSerializable
    {

        [DataSerializable]
        public int swipeDir = 0;
        [DataSerializable]
        public Vector3 localPosition;

        [DataSerializable]
        public Quaternion localRotation;

        [DataSerializable]
        public Vector3 localScale;

        [DataSerializable]
        public Vector3 colliderCenter;

        [DataSerializable]
        public Vector3 colliderSize;


        /// <summary>
        /// Unlike BoxColliderData there is no name key, so swipeDir is serialized first.
        /// </summary>
        public void Serialize(DataSerializer dataSerializer)
        {
            dataSerializer.Serialize("swipeDir", ref swipeDir);
            dataSerializer.Serialize("localPosition", ref localPosition);
            dataSerializer.Serialize("localRotation", ref localRotation);
            dataSerializer.Serialize("localScale", ref localScale);
            dataSerializer.Serialize("colliderCenter", ref colliderCenter);
            dataSerializer.Serialize("colliderSize", ref colliderSize);

        }
    }
