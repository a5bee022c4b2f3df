using FensaBex.Common;
using FensaBex.TaldeTec.View;
using FensaBex.UFrameComponent;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    /// <summary>
    /// 图鉴套餐: the set meals of one kind (Place or Story tab) as cards with cover, difficulty and
    /// progress; a card opens its badges in PathKnapsackGui. Data is reloaded on every open.
    /// </summary>
    public class FigureSetMealGui : BaseGui
    {
        public FigureSetMealView View;

        /// <summary>
        /// Card pool; each card has children Name (Text), Cover (Image), Level (Text) and
        /// Process (Text).
        /// </summary>
        [SerializeField] private ItemList _setMealList;

        private Toggle _storyBtn;
        private Toggle _placeBtn;
        private FigureSetMealController _controller;

        /// <summary>
        /// Figure whose set meal is selected on open; 0 keeps the current selection.
        /// </summary>
        private int _figureId;

        private const string ProcessStr = "{0}/{1}";

        public override void Init()
        {
            base.Init();
            _controller = uFrameKernel.Container.Resolve<FigureSetMealController>();
            View.ViewModelObject = _controller.Create("FigureSetMeal");

            var refs = GetComponent<GameObjectRef>();
            _storyBtn = refs["StoryBtn"].GetComponent<Toggle>();
            _placeBtn = refs["PlaceBtn"].GetComponent<Toggle>();
            _storyBtn.onValueChanged.AddListener(isOn => OnTab(FigureSetMealType.Story, isOn));
            _placeBtn.onValueChanged.AddListener(isOn => OnTab(FigureSetMealType.Place, isOn));
            CreateHeader(refs);
        }

        /// <summary>
        /// Optional args[0]: a figure id (int) whose set meal and tab are selected.
        /// </summary>
        public override void SetArgs()
        {
            base.SetArgs();
            _figureId = args.Length > 0 ? (int)args[0] : 0;
        }

        /// <summary>
        /// Shows the tab of the selected set meal, else the last tab shown, else Place.
        /// </summary>
        public override async void OnInitDataStart()
        {
            await _controller.RefreshSetMealAsync(_figureId);
            var type = (FigureSetMealType)View.FigureSetMeal.SetMealType;
            ShowSetMeals(type == FigureSetMealType.Story ? FigureSetMealType.Story : FigureSetMealType.Place);
            base.OnInitDataStart();
        }

        private async void CreateHeader(GameObjectRef refs)
        {
            var header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            header.Init(this, "图鉴套餐", GuiHeader.BackType.Normal);
        }

        private void OnTab(FigureSetMealType type, bool isOn)
        {
            // The tab already shown is ignored, which also stops ShowSetMeals re-entering itself.
            if (isOn && View.FigureSetMeal.SetMealType != (int)type)
            {
                AudioManager.Instance.PlayAudio("click");
                ShowSetMeals(type);
            }
        }

        /// <summary>
        /// Swaps in the kind's cached list and intro, syncs both tabs and redraws the cards.
        /// </summary>
        private void ShowSetMeals(FigureSetMealType type)
        {
            _controller.ChooseSetMealAsync((int)type);
            View.FigureSetMeal.SetMealType = (int)type;
            _storyBtn.isOn = type == FigureSetMealType.Story;
            _placeBtn.isOn = type == FigureSetMealType.Place;

            var items = View.FigureSetMeal.FigureSetMealItems;
            _setMealList.Reset();
            for (int i = 0; i < items.Count; i++)
            {
                _setMealList.Refresh(i, items[i], DrawSetMeal);
            }
        }

        private void DrawSetMeal(FigureSetMealItemViewModel setMeal, GameObject card)
        {
            card.transform.Find("Name").GetComponent<Text>().text = setMeal.Name;
            card.transform.Find("Level").GetComponent<Text>().text = setMeal.HardLevel.ToString();
            card.transform.Find("Process").GetComponent<Text>().text =
                string.Format(ProcessStr, setMeal.CompleteNum, setMeal.FigureNum);
            SetCover(card.transform.Find("Cover").GetComponent<Image>(), setMeal.Cover);
            // Assigned, not added, because pooled cards are redrawn with other set meals.
            EventTriggerListener.Get(card).OnClickCallback = o =>
            {
                AudioManager.Instance.PlayAudio("click");
                // Figure id 0 makes PathKnapsackGui take the set meal from args[1].
                GuiManager.Instance.Open<PathKnapsackGui>(0, setMeal);
            };
        }

        private static async void SetCover(Image image, string url)
        {
            if (!string.IsNullOrEmpty(url))
            {
                UnityUtils.ChangeImageSprite(image, await AssetCacheService.Instance.LoadTexture2DFromServer(url));
            }
        }
    }
}
