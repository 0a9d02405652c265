using System.Globalization;
using UnityEngine;

namespace WellaroGames.SaveGameFree.Types
{
    /// <summary>
    /// A Vector3 in a form the serializer can write.
    /// </summary>
    public struct Vector3Save
    {
        public float x;
        public float y;
        public float z;

        public Vector3Save(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        /// <summary>
        /// Implicit both ways, so a Vector3 saves and loads without a cast; the three floats pass
        /// unchanged.
        /// </summary>
        public static implicit operator Vector3Save(Vector3 value)
        {
            return new Vector3Save(value.x, value.y, value.z);
        }

        public static implicit operator Vector3(Vector3Save value)
        {
            return new Vector3(value.x, value.y, value.z);
        }

        public override string ToString()
        {
            // Invariant culture keeps the decimal point a dot whatever the machine's locale.
            return string.Format(CultureInfo.InvariantCulture, "Vector3Save({0}, {1}, {2})", x, y, z);
        }
    }
}
