/*
 * Drives a 2D physics motorbike with a ragdoll rider. Each physics step it reads touches through a
 * UI camera and a lean joystick into throttle (_vertical) and lean (_horizontal) values in [-1,
 * 1]. It turns them into forces, torques and angular velocity on the bike body and wheels, using
 * short raycasts under each wheel to tell whether that wheel is on the ground. CharController
 * picks the rider pose from the lean input or the body tilt. On a crash, ConvertBodyTo3D freezes
 * the 2D body and hands motion to a 3D collider, and ConvertAnimToPhyChar frees the ragdoll; in
 * multiplayer both give way to a respawn at a stored point.
 */
using UnityEngine;
using System.Collections;
using System;
public class RBike : MonoBehaviour
{
    /// <summary>
    /// Set in Start to the most recently started bike, so other scripts can reach it without
    /// holding a reference.
    /// </summary>
    public static RBike obj;
    Rigidbody2D body;
    public Rigidbody2D frontwheel, backwheel;
    public Rigidbody2D charbody;
    public WheelJoint2D backwheeljoint, frontwheeljoint;
    public GameObject FSuspension, BWheelRod;
    public Transform COM;
    public Camera UICamera;

    /// <summary>
    /// Force passed to ApplyTorqueBike while the back wheel is grounded; AddExtraForce changes it
    /// for a while and ResetForce puts back 1500.
    /// </summary>
    int movingforce = 1500;

    //Input Handling
    public float _horizontal;
    private float _vertical;
    private Vector2 BikeDirection;
    RaycastHit hit;


    float angvel;

    public GameObject AnChar, PhChar;
    public GameObject bike3d_col;
    GameObject fullset;
    float wheelradius;
    /// <summary>
    /// 0 while the rider is on the bike; ConvertAnimToPhyChar sets it to 1, after which FixedUpdate
    /// returns before reading any input.
    /// </summary>
    public int holded = 0;

    public bool IsMobile = true;

    public GameObject LeanJoyStick;

    RaycastHit2D rayHit_front, rayHit_back;

    public GameObject Hipp, rightLeg, leftleg, righthand, lefthand;
    /// <summary>
    /// Passed to Mathf.Clamp as lower then upper bound, so the joystick handle's x stays in [-7,
    /// -5], with -6 as its rest position.
    /// </summary>
    float maxRight = -7f, maxLeft = -5f;

    public GameObject BikeParent;

    public UnityEngine.UI.Text Speed_txt;

    float initXpos;
    float xDeff;
    float offset = 0f;
    void Start()
    {
        Menu_BikeMaster.goingtoFail = false;
        if (Menu_BikeMaster.IsMultiPlayer)
            SafePointPos_MultiPlayer = transform.position;
        GameObject cam = Instantiate(Resources.Load("UICamera(Controls)")) as GameObject;
        // The instantiated UI camera must exist before FixedUpdate, which casts every touch ray
        // through it.
        this.UICamera = cam.GetComponent<Camera>();
        LeanJoyStick = GameObject.Find("LeanJoyStick");

        obj = this;
        body = this.GetComponent<Rigidbody2D>();
        body.centerOfMass = new Vector2(COM.localPosition.x, COM.localPosition.y);
        if (SmoothFollowCs.mee)
        {
            SmoothFollowCs.mee.player = this.transform;
            SmoothFollowCs.mee.playerhead = Hipp.transform;
        }
        // Turning the ragdoll off and on again runs its components' disable and enable callbacks.
        PhChar.SetActive(false);
        PhChar.SetActive(true);
        // The front wheel radius is also used for the back wheel's ground probe.
        wheelradius = frontwheel.transform.GetComponent<CircleCollider2D>().radius;
        holded = 0;



        // Vector3.one means no save point; any other value moves the whole bike set, through the
        // parent, to that point.
        if (GameController.savepoint != Vector3.one)
        {
            Debug.Log("coming from savepoint");
            transform.parent.position = GameController.savepoint;
        }


        IsMobile = true;
        if (SoundManager.obj)
        {
            SoundManager.obj.stopBikeSound();
            SoundManager.obj.playBikeSound(0, 0, true);
        }

        if (Menu_BikeMaster.IsMultiPlayer)
            InvokeRepeating("ValuesUpdate", 0f, .1f);

        // JointSuspension2D is a struct, so each copy is edited and then assigned back; without
        // the assignment the new angles would be lost.
        JointSuspension2D susp = GetComponent<WheelJoint2D>().suspension;
        JointSuspension2D suspp = GetComponents<WheelJoint2D>()[1].suspension;
        susp.angle = 90;
        suspp.angle = 105;
        GetComponent<WheelJoint2D>().suspension = susp;
        GetComponents<WheelJoint2D>()[1].suspension = suspp;
        Debug.Log(GetComponents<WheelJoint2D>()[0] + " length");
    }

    /// <summary>
    /// Respawn position for multiplayer, captured in Start.
    /// </summary>
    public Vector3 SafePointPos_MultiPlayer;
    bool isRegenerating;

    /// <summary>
    /// Puts the bike 2 units above the respawn point, upright, for example (10, 3, 0) becomes (10,
    /// 5, 0). Clearing isRegenerating lets a later crash schedule another respawn.
    /// </summary>
    private void Regenerate()
    {
        UnityEngine.Debug.Log("regenrate....!");

        var pos = SafePointPos_MultiPlayer;
        pos.y += 2;
        transform.position = pos;
        transform.rotation = Quaternion.Euler(Vector3.zero);
        isRegenerating = false;
    }

    /// <summary>
    /// In multiplayer there is no ragdoll: isRegenerating makes repeated crash calls within the 1 s
    /// delay schedule one Regenerate and one network message. In single player the limbs are freed
    /// and bike3d_col becomes the root, with the 2D bike under it and the ragdoll detached. Setting
    /// holded stops all further input handling.
    /// </summary>
    public void ConvertAnimToPhyChar()
    {

        if (Menu_BikeMaster.IsMultiPlayer)
        {
            if (!isRegenerating)
            {
                isRegenerating = true;
                Invoke("Regenerate", 1);
                if (!Menu_BikeMaster.Is_Ai)
                {
                    DemoGUI.Instance.GameInstance.SendRegeneratePosition();
                }

            }
            return;
        }
        RemoveJoints();
        // The old parent is stored before the reparenting below replaces it, so ClearBikeSet can
        // destroy it later.
        fullset = transform.parent.gameObject;
        bike3d_col.transform.parent = null;
        transform.parent = bike3d_col.transform;
        PhChar.transform.parent = null;

        if (holded == 0)
        {
            holded = 1;
        }

        // The 3D collider gets double the horizontal speed, e.g. a body velocity of (6, -2) gives
        // (12, -2, 0).
        bike3d_col.GetComponent<Rigidbody>().velocity = new Vector3(body.velocity.x * 2f, body.velocity.y, 0f);
    }

    private void RemoveJoints()
    {
        // The ragdoll hips take three times the bike's horizontal speed. The limb objects holding
        // HingeJoints are then deactivated, so the hands and legs no longer hold on to the bike.
        PhChar.transform.FindChild("Hips001").GetComponent<Rigidbody>().velocity = new Vector3(body.velocity.x * 3f, body.velocity.y, 0f);
        rightLeg.GetComponent<HingeJoint>().gameObject.SetActive(false);
        leftleg.GetComponent<HingeJoint>().gameObject.SetActive(false);

        righthand.GetComponent<HingeJoint>().gameObject.SetActive(false);
        lefthand.GetComponent<HingeJoint>().gameObject.SetActive(false);
    }

    /// <summary>
    /// Tears down everything the bike made, including the UI camera created in Start; fullset is
    /// only assigned in ConvertAnimToPhyChar.
    /// </summary>
    public void ClearBikeSet()
    {
        Destroy(fullset);
        Destroy(bike3d_col);
        Destroy(PhChar);
        Destroy(AnChar);
        Destroy(UICamera.gameObject);
    }

    /// <summary>
    /// Single-player crash: the 2D body and both wheels become kinematic and the body stops, while
    /// the 3D collider becomes non-kinematic and takes over the motion. In normal levels the fail
    /// notice comes after 2 s; in the two editor scenes it comes after 0.5 s, and only if the level
    /// is not completed. The crash sound is skipped once the level is completed.
    /// </summary>
    public void ConvertBodyTo3D()
    {
        if (Menu_BikeMaster.IsMultiPlayer) return;
        Menu_BikeMaster.goingtoFail = true;
        GetComponent<Rigidbody2D>().isKinematic = true;
        Rigidbody2D _body = GetComponent<Rigidbody2D>();
        _body.velocity = new Vector2(0, 0);

        bike3d_col.GetComponent<Rigidbody>().isKinematic = false;
        frontwheel.isKinematic = backwheel.isKinematic = true;
        if (Application.loadedLevelName != "LevelEditor" && Application.loadedLevelName != "LEVEL_USERS")
        {
            Debug.Log("notify lfail to GameCOntroller");
            Invoke("NotifyLevelFail", 2f);
        }
        else if (!LevelEditorController.isLevelCompleted)
        {
            Invoke("NotifyLevelFail", 0.5f);
        }

        if (SoundManager.obj)
            if (!ExitPageImage.isLevelCompleted)
                SoundManager.obj.PlaySource2Clip(1, 0);
    }
    void NotifyLevelFail()
    {
        Debug.Log("Notifying level fail.. in Rbike " + Application.loadedLevelName);
        // This check also sends LevelEditor_tut_new to LevelEditorController, while
        // ConvertBodyTo3D gives that scene the 2 s delay.
        if (Application.loadedLevelName != "LevelEditor" && Application.loadedLevelName != "LEVEL_USERS" && Application.loadedLevelName != "LevelEditor_tut_new")
        {
            GameController.NotifyLevelFail();
        }
        else
        {
            LevelEditorController.NotifyLevelFail();
        }
    }

    /// <summary>
    /// Bikes tagged Opponent ignore this. The 2D body is frozen before the rider is detached; then,
    /// in single player only, one push sends the bike up and right and another sends the rider up
    /// and left.
    /// </summary>
    public void Exploid()
    {
        Debug.LogError("Explod---");
        if (transform.tag == "Opponent")
            return;
        ConvertBodyTo3D();
        ConvertAnimToPhyChar();
        if (Menu_BikeMaster.IsMultiPlayer) return;
        bike3d_col.GetComponent<Rigidbody>().AddForce(500f, 2000f, 0);
        PhChar.transform.FindChild("Hips001").GetComponent<Rigidbody>().AddForce(new Vector3(-500f, 6000f, 0));

    }
    void ValuesUpdate()
    {
        // Input goes out only for a bike that is not AI, and only while the level is not
        // completed.
        if (Menu_BikeMaster.IsMultiPlayer && !GameController.isLevelCompleted)
        {
            if (!Menu_BikeMaster.Is_Ai)
            {
                DemoGUI.Instance.GameInstance.SendBikeControl(_horizontal, _vertical);
            }

        }
    }
    /// <summary>
    /// Force added on each boost iteration in AddBForce.
    /// </summary>
    public float BoostSpeed = 1500f;
    /// <summary>
    /// Switches to the running-engine sound once, on the first step that is neither paused nor
    /// before start.
    /// </summary>
    bool runonceupdate = true;
    void FixedUpdate()
    {

        if (BikeUpgrade.IsGamePaused || !MoveCamera.Gamestarted)
            return;


        if (runonceupdate)
        {

            if (SoundManager.obj)
            {
                SoundManager.obj.stopBikeSound();
                SoundManager.obj.playBikeSound(1, 0, true);
            }
            runonceupdate = false;
        }

        if (holded == 1)
        {
            return;
        }

        // Each touch is raycast through UICamera into 3D physics, and named control objects nudge
        // the input by 0.1 per touch per step, clamped to ±1. Holding forward from 0 reaches full
        // throttle after 10 steps, and forward also pushes the rider's hips.
        if (Input.touchCount > 0)
        {
            foreach (Touch touch in Input.touches)
            {
                Ray ray = UICamera.ScreenPointToRay(touch.position);
                if (Physics.Raycast(ray, out hit))
                {

                    if (hit.transform.gameObject.name == "ForwardInput")
                    {
                        this._vertical += 0.1f;
                        if (this._vertical > 1.0f)
                        {
                            this._vertical = 1f;
                        }
                        Hipp.GetComponent<Rigidbody>().AddForce(200, 400, 0);
                    }
                    if (hit.transform.gameObject.name == "BackwardInput")
                    {
                        this._vertical -= 0.1f;
                        if (this._vertical < -1.0f)
                        {
                            this._vertical = -1f;
                        }
                    }
                    if (hit.transform.gameObject.name == "LeftLean")
                    {

                        this._horizontal -= 0.1f;
                        if (this._horizontal < -1.0f)
                        {
                            this._horizontal = -1f;
                        }

                    }

                    if (hit.transform.gameObject.name == "RightLean")
                    {
                        this._horizontal += 0.1f;
                        if (this._horizontal > 1.0f)
                        {
                            this._horizontal = 1.0f;
                        }
                    }

                    //joystick
                    if (this.hit.transform.gameObject.name == "LeanJoyStick")
                    {
                        if (this._horizontal > 1.0f)
                        {
                            this._horizontal = 1;
                        }
                        // Touching the joystick marks it pressed and stores the pointer's x as the
                        // drag origin for JoyStickFunction.
                        onPress = true;
                        initXpos = Input.mousePosition.x;
                    }
                }

            }
        }
        else
        {
            // With no touches, both inputs drop to zero at once and the joystick is released.
            _vertical = 0.0f;
            _horizontal = 0.0f;
            onPress = false;
        }
        // May overwrite _horizontal from the joystick drag.
        JoyStickFunction();

        // Lean input chooses the pose first; otherwise the body tilt (z from 0 to 360) does: 45-90
        // leans forward, 270-315 leans back, 10-45 or 355-360 rides, anything else is normal. For
        // example z = 30 gives RidePose and z = 300 gives LeanBackWard.
        if (_horizontal > 0)
        {
            CharController.obj.LeanForward();
        }
        else if (_horizontal < 0)
        {
            CharController.obj.LeanBackWard();
        }
        else if ((body.transform.localEulerAngles.z > 45) && (body.transform.localEulerAngles.z < 90))
        {
            CharController.obj.LeanForward();
        }
        else if ((body.transform.localEulerAngles.z > 270) && (body.transform.localEulerAngles.z < 315))
        {
            CharController.obj.LeanBackWard();
        }
        else if ((body.transform.localEulerAngles.z > 10) && (body.transform.localEulerAngles.z < 45))
        {
            CharController.obj.RidePose();
        }
        else if ((body.transform.localEulerAngles.z <= 360) && (body.transform.localEulerAngles.z > 355))
        {
            CharController.obj.RidePose();
        }
        else
        {
            CharController.obj.LeanNormal();
        }
        // Throttle without lean pulls the hips back; with no throttle the hips get only a small
        // push.
        if (_vertical > 0 && _horizontal == 0)
        {
            CharController.obj.RidePose();
            aa = 200;

            Hipp.GetComponent<Rigidbody>().AddForce(-1 * aa, 400, 0);

        }
        else if (_vertical == 0)
        {
            Hipp.GetComponent<Rigidbody>().AddForce(10, 50, 0);
            runOnce = true;
        }

        // Camera long-view flags: slow reversing clears all three, and an x speed of 16 or more
        // selects the second long view and a louder engine.
        if (body.velocity.x <= 8f && _vertical < 0)
        {
            SmoothFollowCs.mee.Islongview = false;
            SmoothFollowCs.mee.Islongview2 = false;
            SmoothFollowCs.mee.Islongview3 = false;
        }
        if (body.velocity.x >= 16f)
        {
            SmoothFollowCs.mee.Islongview = false;
            SmoothFollowCs.mee.Islongview3 = false;
            SmoothFollowCs.mee.Islongview2 = true;
            if (SoundManager.obj)
                SoundManager.obj.playBikeVolume(0.7f);
        }
        else
        {
            if (SoundManager.obj)
                SoundManager.obj.playBikeVolume(0.4f);

        }

        // Each probe starts one radius plus 0.01 below the wheel centre, along the bike's down,
        // and runs that far again. A hit means ground lies within about one radius under that
        // wheel.
        Vector2 frontwheelpos = frontwheel.transform.position - transform.up * (wheelradius + 0.01f);
        Vector2 backwheelpos = backwheel.transform.position - transform.up * (wheelradius + 0.01f);

        rayHit_front = Physics2D.Raycast(frontwheelpos, -transform.up, wheelradius + 0.01f);
        rayHit_back = Physics2D.Raycast(backwheelpos, -transform.up, wheelradius + 0.01f);

        // Unit vector from back to front wheel; all drive and boost forces act along it.
        BikeDirection = frontwheel.position - backwheel.position;
        BikeDirection.Normalize();

        // Full right lean (1) gives -80, full left lean gives 80.
        angvel = -_horizontal * 80f;

        // Drive force only while the back wheel is grounded and not leaning right.
        if (rayHit_back.collider != null && angvel >= 0)
        {

            ApplyTorqueBike(movingforce);
        }

        // Leaning left always sets the spin directly. Leaning right sets it only when the front
        // wheel is in the air or the bike is almost stopped (x speed at most 0.2). With a grounded
        // back wheel it still drives at 1500 and turns the front wheel against the throttle.
        if (angvel != 0f)
        {

            if (angvel > 0)
                body.angularVelocity = angvel;
            else
            {
                if (rayHit_front.collider == null)
                    body.angularVelocity = angvel;

                if (rayHit_back.collider != null)
                {
                    ApplyTorqueBike(1500);
                    if (body.velocity.x <= 0.2)
                    {
                        body.angularVelocity = angvel;
                    }

                    frontwheel.AddTorque(-500 * _vertical);
                }
                else if (rayHit_back.collider == null)
                {
                    if (body.velocity.x <= 0.2)
                    {
                        body.angularVelocity = angvel;
                    }
                }
            }

        }

        // A back wheel in the air is spun by torque, so throttle still turns it.
        if (rayHit_back.collider == null)
        {
            backwheel.AddTorque(-100 * _vertical);
        }
        // The rod's z angle points its x axis at the back wheel, e.g. an offset of (1, 1) gives 45
        // degrees.
        FSuspension.transform.position = frontwheel.transform.position;

        Vector3 BackwheelToRod = backwheel.transform.position - BWheelRod.transform.position;

        Vector3 euler = BWheelRod.transform.eulerAngles;
        float angle = Mathf.Atan2(BackwheelToRod.y, BackwheelToRod.x);
        euler.z = angle * Mathf.Rad2Deg;
        BWheelRod.transform.eulerAngles = euler;
    }
    bool runOnce = true;



    int aa = 200;
    void removeForce()
    {
        forceAdding = 0;
    }
    float forceAdding = 200;

    /// <summary>
    /// Only one boost runs at a time, because Isbooster stays true until the coroutine ends.
    /// </summary>
    public void SetBoosterForce()
    {
        if (!Isbooster)
        {
            Isbooster = true;
            StartCoroutine(AddBForce());
        }
    }
    /// <summary>
    /// Adds force only while x speed is in [-15, 18]. The force scales with throttle, e.g. 0.5 ×
    /// 1500 gives 750 along BikeDirection; zero throttle adds nothing and negative throttle pushes
    /// backward.
    /// </summary>
    public void ApplyTorqueBike(int force)
    {
        if (this.body.velocity.x <= 18.0f)
        {

            if (this.body.velocity.x >= -15.0f)
            {


                this.body.AddForce(this._vertical * this.BikeDirection * (float)force);
            }
        }
    }
    bool Isbooster;
    /// <summary>
    /// 200 iterations with 0.01 s waits, each resuming no sooner than the next frame, so a boost
    /// lasts at least about 2 s; force is added only on iterations where the back wheel is
    /// grounded.
    /// </summary>
    IEnumerator AddBForce()
    {
        for (int i = 0; i < 200; i++)
        {

            if (rayHit_back.collider != null)
            {
                body.AddForce(BikeDirection * BoostSpeed);

                Isbooster = true;
            }
            yield return new WaitForSeconds(0.01f);
        }
        Isbooster = false;
    }
    /// <summary>
    /// 100 iterations of a strong push along the bike's up and a smaller one forward, each only
    /// while the back wheel is grounded.
    /// </summary>
    public IEnumerator Addangularforce()
    {
        for (int i = 0; i < 100; i++)
        {

            if (rayHit_back.collider != null)
            {
                body.AddForce(transform.up * 12000);
                body.AddForce(BikeDirection * 2000f);
            }
            yield return new WaitForSeconds(0.01f);
        }
    }


    /// <summary>
    /// While pressed, offset is half the pointer's drag in pixels from the press point; once
    /// released it halves each step toward 0. Clamped to ±1, then scaled by 10 and clamped again,
    /// so a 1 px drag gives offset 0.5 and full lean 1.
    /// </summary>
    void JoyStickFunction()
    {
        if (JoyStickTest.joystickActivated)
        {
            if (onPress)
            {
                xDeff = Input.mousePosition.x - initXpos;
                offset = xDeff * 0.5f;
            }
            else
            {
                offset = offset * 0.5f;
            }
            offset = Mathf.Clamp(offset, -1f, 1f);
            _horizontal = offset * 10f;
            if (_horizontal < -1.0f)
            {
                _horizontal = -1f;
            }
            else if (_horizontal > 1.0f)
            {
                _horizontal = 1f;
            }

            // After the clamp x is at least maxRight, so the release check always passes and a
            // released handle always eases toward -6; in FixedUpdate, Time.deltaTime is the fixed
            // step.
            LeanJoyStick.transform.position = new Vector3(offset + LeanJoyStick.transform.position.x, LeanJoyStick.transform.position.y, LeanJoyStick.transform.position.z);
            objPos = LeanJoyStick.transform.position;
            objPos.x = Mathf.Clamp(LeanJoyStick.transform.position.x, maxRight, maxLeft);

            LeanJoyStick.transform.position = objPos;

            if (!onPress)
            {
                if (LeanJoyStick.transform.position.x >= maxRight || LeanJoyStick.transform.position.x <= maxLeft)
                {
                    LeanJoyStick.transform.position = Vector3.Lerp(LeanJoyStick.transform.position, new Vector3(-6f, LeanJoyStick.transform.position.y, LeanJoyStick.transform.position.z), 10 * Time.deltaTime);
                }
            }
        }
    }
    Vector3 objPos = Vector3.zero;
    bool onPress = false;
    /// <summary>
    /// Raises the drive force for a while. Each call schedules its own ResetForce, so an earlier
    /// reset can end a later, longer boost early.
    /// </summary>
    public void AddExtraForce(int totalforce, float delay)
    {
        movingforce = totalforce;

        Invoke("ResetForce", delay);
    }
    void ResetForce()
    {
        movingforce = 1500;
    }

    public GameObject Ai_trig_obj;
    GameObject aa_ai;
    /// <summary>
    /// The same texture goes on the animated and the ragdoll renderer, so the rider looks the same
    /// after a crash; reading .material gives each renderer its own material instance.
    /// </summary>
    public void SetHelmetTexture(Texture txtr)
    {
        anim_helmet.material.mainTexture = txtr;
        ragdoll_helmet.material.mainTexture = txtr;
    }

    public SkinnedMeshRenderer anim_helmet, ragdoll_helmet;

    public void SetCharJacketTexture(Texture txtr)
    {
        Debug.LogError("main texture  :" + txtr);
        anim_jacket.material.mainTexture = txtr;
        ragdoll_jacket.material.mainTexture = txtr;
    }

    public SkinnedMeshRenderer anim_jacket, ragdoll_jacket;

    public void SetCharPantTexture(Texture txtr)
    {
        anim_pant.material.mainTexture = txtr;
        ragdoll_pant.material.mainTexture = txtr;
    }

    public SkinnedMeshRenderer anim_pant, ragdoll_pant;

}
