/*
 * Declares the fields of a Unity component that works from a camera transform, raycast hits and a
 * layer mask, and drives UI for a crosshair, item text and take-item progress. Inspector
 * references are sorted into NaughtyAttributes boxes by category: hand-position transforms, Parts
 * arrays, build materials and audio, tip panels and a case panel. The only behavior is Start,
 * which gives savedMaterials a fresh 50-slot array when the component first runs. Most fields are
 * public, so Unity serializes them and they are assigned in the inspector.
 */
using UnityEngine;
using UnityEngine.UI;
using NaughtyAttributes;
using Michsky.UI.ModernUIPack;
using Random = UnityEngine.Random;

public partial class PlayerRay : MonoBehaviour
{
    public Monitor _currentActiveMonitor;
    public JobKing jobKing;
    public Transform cam;
    /// <summary>
    /// RaycastHit is a struct, so these fields hold copies of hit data by value; until one is
    /// assigned, its collider is null.
    /// </summary>
    public RaycastHit hit;
    public RaycastHit hit2;
    /// <summary>
    /// A LayerMask is a bit set of layers, chosen in the inspector; a mask with no bits set matches
    /// no layer.
    /// </summary>
    public LayerMask hitLayer;
    public Text iteminfoTxt;
    public Image crosshair;
    public Sprite bigBall;
    public Sprite smallBall;
    public Inventory inventory;
    public PlayerController playerController;
    public GameObject takeItemProgress;
    public Image takeItemLoadingImage;
    public ProgressBar handProgressBar;
    public GameObject handProgressBarObj;


    /// <summary>
    /// Private with no SerializeField, so Unity neither shows nor saves it, and it stays null until
    /// code assigns it.
    /// </summary>
    private Outline _outline;


    /// <summary>
    /// Starts at 0 because float fields default to zero.
    /// </summary>
    private float _takeItemTimer;
    /// <summary>
    /// With no access modifier this field is private and unserialized, and it defaults to null.
    /// </summary>
    string potantialTakeableItemName;


       /// <summary>
       /// BoxGroup draws every field that shares the same label string in one inspector box, so the
       /// label must match exactly across these lines, spelling included.
       /// </summary>
       [BoxGroup("HandPositios")] public Transform tableHandPos;
       [BoxGroup("HandPositios")] public Transform caseHandPos;
       [BoxGroup("HandPositios")] public Transform keyboardHandPos;
       [BoxGroup("HandPositios")] public Transform mouseHandPos;
       [BoxGroup("HandPositios")] public Transform monitorHandPos;
       [BoxGroup("HandPositios")] public Transform chairHandPos;
       [BoxGroup("HandPositios")] public Transform microphoneHandPos;
       [BoxGroup("HandPositios")] public Transform gameConsoleHand;
       [BoxGroup("HandPositios")] public Transform joystickHand;
       [BoxGroup("HandPositios")] public Transform drinkHandPos;
       [BoxGroup("HandPositios")] public Transform mousePadHandPos;
       [BoxGroup("HandPositios")] public Transform cameraHandPos;
       [BoxGroup("HandPositios")] public Transform aircondhandpos;
       [BoxGroup("HandPositios")] public Transform ceilingFanHandPos;
       [BoxGroup("HandPositios")] public Transform headsetHandPos;
       [BoxGroup("HandPositios")] public Transform vrHandPos;
       [BoxGroup("HandPositios")] public Transform ventHandPos;
       [BoxGroup("HandPositios")] public Transform greenBoxhand;
       [BoxGroup("HandPositios")] public Transform softBoxhand;
       [BoxGroup("HandPositios")] public Transform picturesHand;
       [BoxGroup("HandPositios")] public Transform posterHandPos;
       [BoxGroup("HandPositios")] public Transform displayCardHandPos;
       [BoxGroup("HandPositios")] public Transform cpuhandPos;
       [BoxGroup("HandPositios")] public Transform ramHandPos;
       [BoxGroup("HandPositios")] public Transform mainboardHandPos;
       [BoxGroup("HandPositios")] public Transform hddHandPos;
       [BoxGroup("HandPositios")] public Transform tvTableHand;
       [BoxGroup("HandPositios")] public Transform sofaTableHand;
       [BoxGroup("HandPositios")] public Transform fireplaceHand;
       [BoxGroup("HandPositios")] public Transform tvHandPos;
       [BoxGroup("HandPositios")] public Transform fridgeHandPos;
       [BoxGroup("HandPositios")] public Transform wmHandPos;
       [BoxGroup("HandPositios")] public Transform shelfHandPos;
       [BoxGroup("HandPositios")] public Transform shelf2HandPos;
       [BoxGroup("HandPositios")] public Transform bathtubHand;
       [BoxGroup("HandPositios")] public Transform bedHandPos;
       [BoxGroup("HandPositios")] public Transform bedstool;
       [BoxGroup("HandPositios")] public Transform vaseDecorHand;
       [BoxGroup("HandPositios")] public Transform toyHand;
       [BoxGroup("HandPositios")] public Transform lampHand;
       [BoxGroup("HandPositios")] public Transform toiletHand;
       [BoxGroup("HandPositios")] public Transform foodHand;
       [BoxGroup("HandPositios")] public Transform clothHand;
       [BoxGroup("HandPositios")] public Transform minerHand;
       [BoxGroup("HandPositios")] public Transform syringeHand;
       [BoxGroup("HandPositios")] public Transform trashItemHand;
       [BoxGroup("HandPositios")] public Transform pillItemHand;
       

        /// <summary>
        /// Public arrays are serialized, so each category's contents come from the inspector rather
        /// than from code here.
        /// </summary>
        [BoxGroup("Items")] public Parts[] tableItems;
        [BoxGroup("Items")] public Parts[] caseItems;
        [BoxGroup("Items")] public Parts[] keyboardItems;
        [BoxGroup("Items")] public Parts[] mouseItems;
        [BoxGroup("Items")] public Parts[] monitorItems;
        [BoxGroup("Items")] public Parts[] chairItems;
        [BoxGroup("Items")] public Parts[] computerComponents;
        [BoxGroup("Items")] public Parts[] microphoneItems;
        [BoxGroup("Items")] public Parts[] gameConsoles;
        [BoxGroup("Items")] public Parts[] joysticks;
        [BoxGroup("Items")] public Parts[] upsItems;        
        [BoxGroup("Items")] public Parts[] drinkItems;
        [BoxGroup("Items")] public Parts[] mousePadItems;
        [BoxGroup("Items")] public Parts[] webcamItems;
        [BoxGroup("Items")] public Parts[] airCondiItems;
        [BoxGroup("Items")] public Parts[] ceilingFanItems;
        [BoxGroup("Items")] public Parts[] headsetItems;
        [BoxGroup("Items")] public Parts[] vrHeadsetItems;
        [BoxGroup("Items")] public Parts[] ventItems;
        [BoxGroup("Items")] public Parts[] softBoxItems;
        [BoxGroup("Items")] public Parts[] greenBoxItems;
        [BoxGroup("Items")] public Parts[] picturesItems;
        [BoxGroup("Items")] public Parts[] posterItems;
        [BoxGroup("Items")] public Parts[] displayCardItems;
        [BoxGroup("Items")] public Parts[] cpuItems;
        [BoxGroup("Items")] public Parts[] ramItems;
        [BoxGroup("Items")] public Parts[] mainboardItems;
        [BoxGroup("Items")] public Parts[] hddItems;

        



        /// <summary>
        /// The furniture arrays use a separate BoxGroup label, so they appear in their own
        /// inspector box apart from the Items arrays.
        /// </summary>
        [BoxGroup("Furnitures")] public Parts[] tvTableItems;
        [BoxGroup("Furnitures")] public Parts[] sofaItems;
        [BoxGroup("Furnitures")] public Parts[] fireplaceItems;
        [BoxGroup("Furnitures")] public Parts[] tvItems;
        [BoxGroup("Furnitures")] public Parts[] fridgeItems;
        [BoxGroup("Furnitures")] public Parts[] wmItems;
        [BoxGroup("Furnitures")] public Parts[] shelfItems;
        [BoxGroup("Furnitures")] public Parts[] bathTubItems;
        [BoxGroup("Furnitures")] public Parts[] bedItems;
        [BoxGroup("Furnitures")] public Parts[] bedStoolItems;
        [BoxGroup("Furnitures")] public Parts[] vaseDecorItems;
        [BoxGroup("Furnitures")] public Parts[] toyItems;
        [BoxGroup("Furnitures")] public Parts[] lampItems;
        [BoxGroup("Furnitures")] public Parts[] toiletItems;

        /// <summary>
        /// The Misc label collects food, cloth, misc and syringe arrays into a fourth box.
        /// </summary>
        [BoxGroup("Misc")] public Parts[] foodItems;
        [BoxGroup("Misc")] public Parts[] clothItems;
        [BoxGroup("Misc")] public Parts[] miscItems;
        [BoxGroup("Misc")] public Parts[] syringeItems;

        /// <summary>
        /// A single public Parts reference, serialized like the arrays and null until set.
        /// </summary>
        public Parts handedItem;


        /// <summary>
        /// The green and red materials are only stored here as inspector references; nothing in
        /// this file applies them.
        /// </summary>
        [BoxGroup("Materials")] public Material greenBuildMaterial;
        [BoxGroup("Materials")] public Material redBuildMaterial;

        [BoxGroup("Buildable")] public Transform handSamplePos;
        [BoxGroup("Buildable")] public Parts buildableItem;
        /// <summary>
        /// Implicitly private; it starts at 0, and the name is used as it stands.
        /// </summary>
        float quaterionY = 0;

        


        /// <summary>
        /// Private and unserialized, so it starts at 0 on every play session.
        /// </summary>
        private float _buildDist = 0;
        
        /// <summary>
        /// Defaults to false until code sets it.
        /// </summary>
        bool isBuildable;
        
        [BoxGroup("Tips UI")] public GameObject lockedUnlockedPanel;
        [BoxGroup("Tips UI")] public GameObject lockedUI;
        [BoxGroup("Tips UI")] public GameObject unlockedUI;
        [BoxGroup("Tips UI")] public GameObject rotateInfo;
        [BoxGroup("Tips UI")] public GameObject handItemInfo;
        [BoxGroup("Tips UI")] public GameObject buildHandInfo;
        [BoxGroup("Tips UI")] public GameObject foodInfo;
        [BoxGroup("Tips UI")] public GameObject useHandInfo;

        [BoxGroup("Panels")] public GameObject casePanelObj;
        [BoxGroup("Panels")] public CasePanel casePanel;


        /// <summary>
        /// Although this array is public and serialized, Start replaces it, so anything assigned in
        /// the inspector is discarded once play begins.
        /// </summary>
        [BoxGroup("Buildable")] public Material[] savedMaterials;
        [BoxGroup("Buildable")] public AudioClip[] buildCompletedSfx;
        /// <summary>
        /// Private and unserialized; null until code assigns it.
        /// </summary>
        private Parts _MyPartsSaveItem;
        public GameObject playerMainCamera;
        public Transform computerCameraObj;
        public ComputerCamera computerCamera;

        /// <summary>
        /// Private and unserialized, so it is always null when the component starts.
        /// </summary>
        private GameObject spawnedObj;
        public GameObject dogFoodObj;
        public GameObject dogSyringeObj;
        public GameObject phillObj;


        /// <summary>
        /// Unity calls Start once, before the first Update, and only when the component is enabled;
        /// a disabled component defers the call until it is enabled.
        /// </summary>
        void Start()
        {
            // Allocates 50 empty slots, indices 0 to 49, all null; writing index 50 or above would
            // throw IndexOutOfRangeException.
            savedMaterials=new Material[50];
        }
        
        /// <summary>
        /// Declared after Start, which C# allows, since field order inside a class doesn't affect
        /// visibility; it starts null.
        /// </summary>
        private Parts _obj;
        /// <summary>
        /// Starts at 0, as int fields default to zero.
        /// </summary>
        private int _savedRendererCount;
}
