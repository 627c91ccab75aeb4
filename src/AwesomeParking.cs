/*
 * Detects when the bus has pulled fully into a stop area and then runs that stop's pickup. Trigger
 * callbacks keep a Vehicle-tagged collider tally in the static count, and Update checks each frame
 * whether it has reached 4. The level index, PlayerPrefs LevelNo minus 1, sets the number of stops
 * on the route: one for index 0, two for indices 1 to 3, and three for any other index. The static
 * parking_count picks which stop is being served. Serving a stop freezes the bus and snaps it to a
 * marker, switches cameras, starts three passengers walking and opens the doors; one second later
 * an Invoke'd Switch method hides that stop and reveals the next one or final_parking.
 */
using UnityEngine;

public class AwesomeParking : MonoBehaviour
{

    public ParkingScript parking_ref;

    /// <summary>
    /// Start and Update dereference vehicle_manager_ref and level_manager_ref without checks, so
    /// both must be assigned before the first frame.
    /// </summary>
    public LevelManager level_manager_ref;

    public VehicleManager vehicle_manager_ref;

    public ArrowLookAt arrow_look_at_ref;

    public static bool once_door_sound = false;

    /// <summary>
    /// Number of colliders tagged "Vehicle" currently inside this trigger. Enter adds one and exit
    /// removes one, so the value only reaches 4 while four such colliders overlap the area at once.
    /// Serving a stop clears it to 0.
    /// </summary>
    public static int count;

    /// <summary>
    /// Selects the stop on a multi-stop route: 0 uses parking_pos with passengers 1 to 3, 1 uses
    /// parking_pos_2 with passengers 4 to 6, and 2 uses parking_pos_3 with passengers 7 to 9. In
    /// this class it is written only in Start (0) and in the second-stop block of the two-stop
    /// route (2). Being static, every instance shares it.
    /// </summary>
    public static int parking_count;

    // Start is called before the first frame update
    void Start()
    {
        // Both counters are static, so they keep their values across scene loads. Resetting them
        // here, before the first Update, stops a leftover 4 from firing a stop at once.
        count = 0;

        parking_count = 0;

        print("count : " + count);

        print("parking count : " + parking_count);

        // (int)Constants.vehicleType - 1 turns the vehicle type into a zero-based child index
        // under _vehicles, so a cast value of 1 picks child 0. Update uses the same expression to
        // find the bus each time.
        parking_ref = vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).GetComponent<ParkingScript>();
    }

    // Update is called once per frame
    void Update()
    {
        // LevelNo is read from PlayerPrefs every frame. Minus one, it is the child of
        // level_manager_ref that holds this level's markers and passengers. LevelNo 1 gives index
        // 0, the single-stop route handled here.
        if (PlayerPrefs.GetInt("LevelNo") - 1 == 0)
        {

            // A value of 4 means the bus is fully inside the area. Each block clears count, so it
            // runs once per arrival.
            if (count == 4 && parking_count == 0)
            {
                // A kinematic Rigidbody is no longer moved by physics, so the position and
                // rotation written next stay put and are not shifted by collisions or gravity.
                vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).GetComponent<Rigidbody>().isKinematic = true;

                // Transform.Find with a plain name searches only direct children, so parking_pos
                // must sit directly under the level object. Position and rotation both come from
                // that marker.
                vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).transform.position = level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("parking_pos").transform.position;

                vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).transform.rotation = level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("parking_pos").transform.rotation;

                // Both camera objects come from the bus's BusWorking component. The view moves
                // from the main camera to the passengers camera while the pickup plays.
                vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).GetComponent<BusWorking>().passengers_camera.SetActive(true);

                vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).GetComponent<BusWorking>().main_camera.SetActive(false);

                print(level_manager_ref.transform.GetChild((PlayerPrefs.GetInt("LevelNo") - 1)).gameObject.name);

                // Setting the Animator bool Move starts each passenger moving. The passenger
                // controllers therefore need a parameter with exactly that name.
                level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("passenger_1").GetComponent<Animator>().SetBool("Move", true);

                level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("passenger_2").GetComponent<Animator>().SetBool("Move", true);

                level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("passenger_3").GetComponent<Animator>().SetBool("Move", true);

                // Passengers 1 and 3 face trigger 1 and passenger 2 faces trigger 2, on the bus
                // selected by vehicleType.
                level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("passenger_1").transform.LookAt(vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).Find("passenger_trigger_1").transform.position);

                level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("passenger_2").transform.LookAt(vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).Find("passenger_trigger_2").transform.position);

                level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("passenger_3").transform.LookAt(vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).Find("passenger_trigger_1").transform.position);

                // The doors open in the same frame that the passengers start moving and turn
                // toward the bus.
                vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).GetComponent<BusWorking>().OpenDoors();

                // Invoke looks up SwitchOffParking by its string name and calls it after one
                // second, so renaming that method would stop this call from reaching it. On this
                // route the next target is final_parking itself.
                Invoke("SwitchOffParking", 1f);

                count = 0;
            }
        }
        else if (PlayerPrefs.GetInt("LevelNo") - 1 == 1 || PlayerPrefs.GetInt("LevelNo") - 1 == 2 || PlayerPrefs.GetInt("LevelNo") - 1 == 3)
        {

            // The first stop follows the same steps as the single-stop route. The difference is
            // that SwitchOffParking1 reveals parking_2 instead of ending at final_parking.
            if (count == 4 && parking_count == 0)
            {
                vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).GetComponent<Rigidbody>().isKinematic = true;

                vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).transform.position = level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("parking_pos").transform.position;

                vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).transform.rotation = level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("parking_pos").transform.rotation;

                vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).GetComponent<BusWorking>().passengers_camera.SetActive(true);

                vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).GetComponent<BusWorking>().main_camera.SetActive(false);

                print(level_manager_ref.transform.GetChild((PlayerPrefs.GetInt("LevelNo") - 1)).gameObject.name);

                level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("passenger_1").GetComponent<Animator>().SetBool("Move", true);

                level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("passenger_2").GetComponent<Animator>().SetBool("Move", true);

                level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("passenger_3").GetComponent<Animator>().SetBool("Move", true);

                level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("passenger_1").transform.LookAt(vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).Find("passenger_trigger_1").transform.position);

                level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("passenger_2").transform.LookAt(vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).Find("passenger_trigger_2").transform.position);

                level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("passenger_3").transform.LookAt(vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).Find("passenger_trigger_1").transform.position);

                vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).GetComponent<BusWorking>().OpenDoors();

                Invoke("SwitchOffParking1", 1f);

                count = 0;
            }

            // The second stop uses parking_pos_2 and passengers 4 to 6. This block does not clear
            // count. Instead it sets parking_count to 2, which matches neither guard in this
            // branch, so the block does not run again on the next frame.
            if (count == 4 && parking_count == 1)
            {
                print("aha");

                vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).GetComponent<Rigidbody>().isKinematic = true;

                vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).transform.position = level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("parking_pos_2").transform.position;

                vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).transform.rotation = level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("parking_pos_2").transform.rotation;

                vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).GetComponent<BusWorking>().passengers_camera.SetActive(true);

                vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).GetComponent<BusWorking>().main_camera.SetActive(false);

                print(level_manager_ref.transform.GetChild((PlayerPrefs.GetInt("LevelNo") - 1)).gameObject.name);

                level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("passenger_4").GetComponent<Animator>().SetBool("Move", true);

                level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("passenger_5").GetComponent<Animator>().SetBool("Move", true);

                level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("passenger_6").GetComponent<Animator>().SetBool("Move", true);

                level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("passenger_4").transform.LookAt(vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).Find("passenger_trigger_1").transform.position);

                level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("passenger_5").transform.LookAt(vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).Find("passenger_trigger_2").transform.position);

                level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("passenger_6").transform.LookAt(vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).Find("passenger_trigger_1").transform.position);

                vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).GetComponent<BusWorking>().OpenDoors();

                parking_count = 2;

                // This method ends the two-stop route: it shows final_parking and deactivates
                // parking_2.
                Invoke("SwitchOffParking2SwitchOnFinalParking", 1f);
            }
        }
        else
        {
            // Any other index, such as LevelNo 5 giving index 4, runs a three-stop route:
            // parking_1, parking_2, parking_3, then final_parking. parking_count decides which of
            // the three blocks below can match.
            if (count == 4 && parking_count == 0)
            {
                vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).GetComponent<Rigidbody>().isKinematic = true;

                vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).transform.position = level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("parking_pos").transform.position;

                vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).transform.rotation = level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("parking_pos").transform.rotation;

                vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).GetComponent<BusWorking>().passengers_camera.SetActive(true);

                vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).GetComponent<BusWorking>().main_camera.SetActive(false);

                print(level_manager_ref.transform.GetChild((PlayerPrefs.GetInt("LevelNo") - 1)).gameObject.name);

                level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("passenger_1").GetComponent<Animator>().SetBool("Move", true);

                level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("passenger_2").GetComponent<Animator>().SetBool("Move", true);

                level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("passenger_3").GetComponent<Animator>().SetBool("Move", true);

                level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("passenger_1").transform.LookAt(vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).Find("passenger_trigger_1").transform.position);

                level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("passenger_2").transform.LookAt(vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).Find("passenger_trigger_2").transform.position);

                level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("passenger_3").transform.LookAt(vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).Find("passenger_trigger_1").transform.position);

                vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).GetComponent<BusWorking>().OpenDoors();

                // As on the two-stop route, the first pickup reveals parking_2 one second later
                // through SwitchOffParking1.
                Invoke("SwitchOffParking1", 1f);

                count = 0;
            }

            // The second stop of the three-stop route clears count like the first stop does.
            // SwitchOffParking2 then reveals parking_3 rather than ending the route.
            if (count == 4 && parking_count == 1)
            {
                print("aha");

                vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).GetComponent<Rigidbody>().isKinematic = true;

                vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).transform.position = level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("parking_pos_2").transform.position;

                vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).transform.rotation = level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("parking_pos_2").transform.rotation;

                vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).GetComponent<BusWorking>().passengers_camera.SetActive(true);

                vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).GetComponent<BusWorking>().main_camera.SetActive(false);

                print(level_manager_ref.transform.GetChild((PlayerPrefs.GetInt("LevelNo") - 1)).gameObject.name);

                level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("passenger_4").GetComponent<Animator>().SetBool("Move", true);

                level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("passenger_5").GetComponent<Animator>().SetBool("Move", true);

                level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("passenger_6").GetComponent<Animator>().SetBool("Move", true);

                level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("passenger_4").transform.LookAt(vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).Find("passenger_trigger_1").transform.position);

                level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("passenger_5").transform.LookAt(vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).Find("passenger_trigger_2").transform.position);

                level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("passenger_6").transform.LookAt(vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).Find("passenger_trigger_1").transform.position);

                vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).GetComponent<BusWorking>().OpenDoors();

                Invoke("SwitchOffParking2", 1f);

                count = 0;
            }

            // The third stop uses parking_pos_3 and passengers 7 to 9, still facing the same two
            // trigger points on the bus. SwitchOffParking3 then hides parking_3 and shows
            // final_parking.
            if (count == 4 && parking_count == 2)
            {
                vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).GetComponent<Rigidbody>().isKinematic = true;

                vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).transform.position = level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("parking_pos_3").transform.position;

                vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).transform.rotation = level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("parking_pos_3").transform.rotation;

                vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).GetComponent<BusWorking>().passengers_camera.SetActive(true);

                vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).GetComponent<BusWorking>().main_camera.SetActive(false);

                print(level_manager_ref.transform.GetChild((PlayerPrefs.GetInt("LevelNo") - 1)).gameObject.name);

                level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("passenger_7").GetComponent<Animator>().SetBool("Move", true);

                level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("passenger_8").GetComponent<Animator>().SetBool("Move", true);

                level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("passenger_9").GetComponent<Animator>().SetBool("Move", true);

                level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("passenger_7").transform.LookAt(vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).Find("passenger_trigger_1").transform.position);

                level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("passenger_8").transform.LookAt(vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).Find("passenger_trigger_2").transform.position);

                level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("passenger_9").transform.LookAt(vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).Find("passenger_trigger_1").transform.position);

                vehicle_manager_ref._vehicles.transform.GetChild((int)Constants.vehicleType - 1).GetComponent<BusWorking>().OpenDoors();

                Invoke("SwitchOffParking3", 1f);

                count = 0;
            }
        }
    }

    /// <summary>
    /// Only colliders whose tag is exactly Vehicle change count; other objects entering the trigger
    /// are ignored. Unity calls this method only when this object has a trigger collider and one
    /// side of the contact carries a Rigidbody.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Vehicle")
        {
            count++;

            print("trigger enter : " + count);
        }
    }

    /// <summary>
    /// Uses the same tag test as OnTriggerEnter, so a Vehicle collider that leaves before the
    /// fourth arrives lowers count again and no stop fires. For example, three enters and one exit
    /// leave count at 2.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Vehicle")
        {
            count--;

            print("trigger exit : " + count);
        }
    }

    /// <summary>
    /// Runs one second after the single-stop pickup. It activates final_parking and deactivates
    /// parking_1, both found directly under the level child. LevelNo is read again at that moment,
    /// not carried over from Update.
    /// </summary>
    private void SwitchOffParking()
    {
        level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("final_parking").gameObject.SetActive(true);

        level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("parking_1").gameObject.SetActive(false);
    }

    /// <summary>
    /// Instead of calling SetActive, this turns on two components of parking_2, its bl_MiniMapItem
    /// and its SpriteRenderer, and then deactivates parking_1. The reveal therefore depends on
    /// parking_2's GameObject already being active.
    /// </summary>
    private void SwitchOffParking1()
    {
        level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("parking_2").GetComponent<bl_MiniMapItem>().enabled = true;

        level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("parking_2").GetComponent<SpriteRenderer>().enabled = true;

        level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("parking_1").gameObject.SetActive(false);
    }

    /// <summary>
    /// Same pattern one stop later: it enables the minimap item and SpriteRenderer of parking_3,
    /// then deactivates parking_2.
    /// </summary>
    private void SwitchOffParking2()
    {
        level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("parking_3").GetComponent<bl_MiniMapItem>().enabled = true;

        level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("parking_3").GetComponent<SpriteRenderer>().enabled = true;

        level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("parking_2").gameObject.SetActive(false);
    }

    /// <summary>
    /// Invoked only from the second-stop block of the two-stop route. It makes final_parking the
    /// next target and hides parking_2.
    /// </summary>
    private void SwitchOffParking2SwitchOnFinalParking()
    {
        level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("final_parking").gameObject.SetActive(true);

        level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("parking_2").gameObject.SetActive(false);
    }

    /// <summary>
    /// Invoked only after the third pickup of the three-stop route. It shows final_parking and
    /// deactivates parking_3.
    /// </summary>
    private void SwitchOffParking3()
    {
        level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("final_parking").gameObject.SetActive(true);

        level_manager_ref.transform.GetChild(PlayerPrefs.GetInt("LevelNo") - 1).Find("parking_3").gameObject.SetActive(false);
    }
}
