/*
 * Exercises traffic and camera-shake components by building GameObjects in code, advancing frames
 * with Engine.Frame and asserting on the resulting state. The traffic-light tests check which lamp
 * is active at each point in time and when the trigger object carries the "RedSignal" tag. The
 * other tests cover a wheel's ground tile choosing one of three traffic sets, navmesh traffic
 * moving between waypoints and halting near a truck, a stop zone pausing a spline mover, and
 * camera shakes driven by distance and by a trigger.
 */
using EZCameraShake;
using UnityEngine;
using UnityStandardAssets.Utility;
using Xunit;

public class TrafficLightTests : Play
{
    /// <summary>
    /// Adds component T to a new GameObject and, through reflection, puts a fresh GameObject in
    /// each of the four lamp fields; T must declare public fields with exactly these names, since
    /// GetField returns null for a missing one and SetValue would then throw.
    /// </summary>
    static T Signal<T>() where T : MonoBehaviour
    {
        T signal = new GameObject("Signal", typeof(T)).GetComponent<T>();
        foreach (string lamp in new[] { "RedSignalTrigger", "Red", "Yellow", "Green" })
            typeof(T).GetField(lamp).SetValue(signal, new GameObject(lamp));
        return signal;
    }

    [Fact]
    public void RedSignalTurnsRedAfterASecondAndTagsTheTriggerOnlyWhileRed()
    {
        SignalsRed signal = Signal<SignalsRed>();
        // Frame times add up, so red is checked at 1.1 s, still red at 5.6 s, yellow with the tag
        // cleared at 6.1 s, and green at 7.1 s.
        Engine.Frame(0.1f);
        Engine.Frame(1);
        Assert.True(signal.Red.activeSelf);
        Assert.False(signal.Green.activeSelf);
        Assert.Equal("RedSignal", signal.RedSignalTrigger.tag);
        Engine.Frame(4.5f);
        Assert.True(signal.Red.activeSelf);
        Engine.Frame(0.5f);
        Assert.True(signal.Yellow.activeSelf);
        Assert.False(signal.Red.activeSelf);
        Assert.Equal("Untagged", signal.RedSignalTrigger.tag);
        Engine.Frame(1);
        Assert.True(signal.Green.activeSelf);
        Assert.False(signal.Yellow.activeSelf);
    }

    [Fact]
    public void YellowSignalEntersTheCycleAtRedToYellow()
    {
        SignalsYellow signal = Signal<SignalsYellow>();
        // The trigger is tagged first so the check below shows that entering at yellow clears the
        // tag.
        signal.RedSignalTrigger.tag = "RedSignal";
        Engine.Frame(0.1f);
        Engine.Frame(1);
        Assert.True(signal.Yellow.activeSelf);
        Assert.False(signal.Red.activeSelf);
        Assert.Equal("Untagged", signal.RedSignalTrigger.tag);
        Engine.Frame(1);
        // The frames so far total 7.1 s, after which the cycle has come back to red and the tag is
        // set again.
        Engine.Frame(5);
        Assert.True(signal.Red.activeSelf);
        Assert.Equal("RedSignal", signal.RedSignalTrigger.tag);
    }
}

public class TrafficTests : Play
{
    WheelHitCheck wheels;
    Collider tile;

    /// <summary>
    /// Builds a car with three traffic sets and one child wheel whose ground is a tile with the
    /// given tag, then runs one frame so the wheel check reads that tile.
    /// </summary>
    void StandOn(string tileTag)
    {
        wheels = new GameObject("Car", typeof(WheelHitCheck)).GetComponent<WheelHitCheck>();
        wheels.Traffic0 = new GameObject("Traffic0");
        wheels.Traffic1 = new GameObject("Traffic1");
        wheels.Traffic2 = new GameObject("Traffic2");
        GameObject wheel = new GameObject("Wheel", typeof(WheelCollider));
        wheel.transform.SetParent(wheels.transform);
        tile = new GameObject("Tile", typeof(Collider)) { tag = tileTag }.GetComponent<Collider>();
        wheel.GetComponent<WheelCollider>().ground = tile;
        Engine.Frame(0.1f);
    }

    [Fact]
    public void TheTileUnderAWheelPicksTheTrafficSet()
    {
        StandOn("Tile1");
        Assert.True(wheels.Traffic1.activeSelf);
        // Tile1 leaves only Traffic1 active, and retagging the tile to Tile2 moves that to
        // Traffic2.
        Assert.False(wheels.Traffic0.activeSelf || wheels.Traffic2.activeSelf);
        tile.tag = "Tile2";
        Engine.Frame(0.1f);
        Assert.True(wheels.Traffic2.activeSelf);
        Assert.False(wheels.Traffic0.activeSelf || wheels.Traffic1.activeSelf);
    }

    [Fact]
    public void ATileWithNoTrafficTagOrNoGroundKeepsTheSet()
    {
        StandOn("Road");
        // "Road" matches no set, so all three stay active, as new GameObjects start out.
        Assert.True(wheels.Traffic0.activeSelf && wheels.Traffic1.activeSelf && wheels.Traffic2.activeSelf);
        // With no ground under the wheel, the sets also stay as they were.
        wheels.GetComponentsInChildren<WheelCollider>()[0].ground = null;
        Engine.Frame(0.1f);
        Assert.True(wheels.Traffic0.activeSelf && wheels.Traffic1.activeSelf && wheels.Traffic2.activeSelf);
    }

    [Fact]
    public void TrafficHeadsForAWaypointPicksAnotherOnArrivalAndStopsNearTheTruck()
    {
        GameObject truck = new GameObject("Truck") { tag = "Truck" };
        truck.transform.position = new Vector3(0, 0, 100);
        TrafficMovement traffic = new GameObject("Traffic", typeof(NavMeshAgent), typeof(TrafficMovement)).GetComponent<TrafficMovement>();
        NavMeshAgent agent = traffic.GetComponent<NavMeshAgent>();
        traffic.Source = traffic.gameObject;
        traffic.target = new[] { new GameObject("A").transform, new GameObject("B").transform };
        traffic.target[0].position = new Vector3(50, 0, 0);
        traffic.target[1].position = new Vector3(-50, 0, 0);
        Engine.Frame(0.1f);
        // The first destination must be one of the two waypoints, and the agent moves at speed 10.
        Assert.Contains(agent.destination, new[] { traffic.target[0].position, traffic.target[1].position });
        Assert.Equal(10, agent.speed);
        Assert.False(agent.isStopped);

        Vector3 reached = agent.destination;
        // Placing the traffic at its destination counts as arriving; the loop waits at most 64
        // frames of 0.1 s for a new destination, so the test cannot hang.
        traffic.transform.position = reached;
        for (int frame = 0; frame < 64 && agent.destination.Equals(reached); frame++)
            Engine.Frame(0.1f);
        Assert.NotEqual(reached, agent.destination);

        // At 15 units from the truck the agent stops, and at 25 it moves again, so the stopping
        // distance lies between the two.
        truck.transform.position = reached + new Vector3(0, 0, 15);
        Engine.Frame(0.1f);
        Assert.True(agent.isStopped);
        truck.transform.position = reached + new Vector3(0, 0, 25);
        Engine.Frame(0.1f);
        Assert.False(agent.isStopped);
    }

    [Fact]
    public void AStopZonePausesTheVehicleWhichResumesASecondAfterLeaving()
    {
        GameObject path = new GameObject("Path", typeof(SWS.splineMove));
        GameObject vehicle = new GameObject("Vehicle", typeof(TrafficStop));
        vehicle.transform.SetParent(path.transform);
        AutoMoveAndRotate[] wheelTurns = new AutoMoveAndRotate[4];
        for (int i = 0; i < 4; i++)
        {
            wheelTurns[i] = new GameObject("Wheel", typeof(AutoMoveAndRotate)).GetComponent<AutoMoveAndRotate>();
            wheelTurns[i].transform.SetParent(vehicle.transform);
        }
        Collider zone = new GameObject("StopZone", typeof(Collider)) { tag = "Stop" }.GetComponent<Collider>();
        SWS.splineMove spline = path.GetComponent<SWS.splineMove>();

        // SendMessage calls the trigger handlers directly, with no physics step.
        vehicle.SendMessage("OnTriggerEnter", zone);
        Assert.True(spline.isPaused);
        Assert.All(wheelTurns, turn => Assert.False(turn.enabled));
        vehicle.SendMessage("OnTriggerExit", zone);
        Assert.All(wheelTurns, turn => Assert.True(turn.enabled));
        // The spline is still paused 0.8 s after the exit and running by 1.1 s, so the resume
        // delay falls between them.
        Engine.Frame(0.8f);
        Assert.True(spline.isPaused);
        Engine.Frame(0.3f);
        Assert.False(spline.isPaused);
    }

    [Fact]
    public void ShakeScalesWithThePlayersDistanceAndFadesWhileThePlayerIsInTheTrigger()
    {
        CameraShaker shaker = new GameObject("Camera", typeof(CameraShaker)).GetComponent<CameraShaker>();
        GameObject player = new GameObject("Player", typeof(Collider)) { tag = "Player" };
        player.transform.position = new Vector3(2.5f, 0, 0);
        new GameObject("Engine", typeof(ShakeByDistance)).GetComponent<ShakeByDistance>().Player = player;
        GameObject bump = new GameObject("Bump", typeof(ShakeOnTrigger));
        Engine.Frame(0.1f);
        // The test expects the distance shake at index 0 and the trigger shake at index 1.
        CameraShakeInstance byDistance = shaker.shakes[0], onTrigger = shaker.shakes[1];
        // A player 2.5 units away gives a magnitude of 0.75, compared to three decimal places.
        Assert.Equal(0.75f, byDistance.ScaleMagnitude, 3);
        Assert.True(onTrigger.DeleteOnInactive);
        Assert.False(onTrigger.fadingIn);

        // Fading in starts when the player enters the trigger and stops when the player leaves it.
        bump.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
        Assert.True(onTrigger.fadingIn);
        bump.SendMessage("OnTriggerExit", player.GetComponent<Collider>());
        Assert.False(onTrigger.fadingIn);
    }
}
