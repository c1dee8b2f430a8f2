using UnityEngine;

public class lightWallStop : MonoBehaviour
{
    public GameObject spotlight;
    public GameObject colliderLight;
    float originScaleZ;
    float rangeLight;
    public float offset = 0.4f;
    LayerMask lightLayerRay;
    void Start()
    {
        originScaleZ = colliderLight.transform.localScale.z;
        // Cache the full range before Update starts shrinking the light, so later frames can
        // restore it.
        rangeLight = spotlight.GetComponent<Light>().range;
        // Raycast against every layer except layer 8.
        lightLayerRay = ~(1 << 8);
        
    }

    // Update is called once per frame
    void Update()
    {
        
        RaycastHit hit;
        if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hit, Mathf.Infinity, lightLayerRay)){

            // A zombie or player hit falls to the else branch, restoring full length.
            if (hit.transform.tag!="zombie" && hit.transform.tag != "player" && hit.distance < rangeLight)
            {
                spotlight.GetComponent<Light>().range = hit.distance;
                // Depth becomes the original depth times the fraction of full range left, e.g. a wall
                // at 5 with range 20 gives a quarter of it.
                colliderLight.transform.localScale = new Vector3(colliderLight.transform.localScale.x, colliderLight.transform.localScale.y,
                originScaleZ * spotlight.GetComponent<Light>().range / rangeLight);

            }
            else if (spotlight.GetComponent<Light>().range != rangeLight || hit.distance > rangeLight)
            {
                spotlight.GetComponent<Light>().range = rangeLight;
                colliderLight.transform.localScale = new Vector3(colliderLight.transform.localScale.x, colliderLight.transform.localScale.y,
                    originScaleZ);
            }

            Debug.Log(hit.transform.name);
        }
        else if (spotlight.GetComponent<Light>().range != rangeLight)
        {
            // Nothing in the way any more: full length again.
            spotlight.GetComponent<Light>().range = rangeLight;
            colliderLight.transform.localScale = new Vector3(colliderLight.transform.localScale.x, colliderLight.transform.localScale.y,
                originScaleZ);
        }


    }
}
