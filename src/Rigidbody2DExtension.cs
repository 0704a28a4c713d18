/*
 * Adds AddExplosionForce to Rigidbody2D: a push away from a point that fades linearly to zero at
 * the radius, plus an optional upward push.
 */
using UnityEngine;

public static class Rigidbody2DExtension {

    public static void AddExplosionForce(this Rigidbody2D body, float explosionForce, Vector3 explosionPosition, float explosionRadius)
    {
        // The z difference counts toward distance, but AddForce takes a Vector2, so the z part of
        // the force is dropped.
        Vector3 dir = body.transform.position - explosionPosition;
        // Radius 10, distance 4 gives 0.6 of explosionForce; distances past the radius give none.
        float wearoff = Mathf.Max(0, 1 - (dir.magnitude / explosionRadius));
        body.AddForce(dir.normalized * explosionForce * wearoff);
    }

    public static void AddExplosionForce(this Rigidbody2D body, float explosionForce, Vector3 explosionPosition, float explosionRadius, float upliftModifier)
    {
        Vector3 dir = body.transform.position - explosionPosition;
        float wearoff = Mathf.Max(0, 1 - (dir.magnitude / explosionRadius));
        Vector3 baseForce = dir.normalized * explosionForce * wearoff;
        body.AddForce(baseForce);

        // This does not depend on distance: radius 10 and modifier 2 give 0.8 of explosionForce
        // upward even beyond the radius, and a modifier larger than the radius pushes down.
        float upliftWearoff = 1 - upliftModifier / explosionRadius;
        Vector3 upliftForce = Vector2.up * explosionForce * upliftWearoff;
        body.AddForce(upliftForce);
    }
}
