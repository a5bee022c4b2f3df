using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    /// <summary>
    /// Place detail view: the sections PlaceInfoGui switches by place type, the distance label,
    /// the scroll content, the narration button and the comment and figure-card lists.
    /// </summary>
    public class PlaceInfoView : PlaceInfoViewBase
    {
        [SerializeField] private GameObject _hotGo;
        [SerializeField] private GameObject _commentViewGo;
        [SerializeField] private GameObject _noteViewGo;
        [SerializeField] private GameObject _ralnotixLocationGo;
        [SerializeField] private Text _distanceText;
        [SerializeField] private RectTransform _viewContent;
        [SerializeField] private PlaceInfoMusicView _musicView;
        [SerializeField] private ItemList _commentList;
        [SerializeField] private ItemList _cardList;

        public GameObject HotGo => _hotGo;
        public GameObject CommentViewGo => _commentViewGo;
        public GameObject NoteViewGo => _noteViewGo;
        public GameObject RalnotixLocationGo => _ralnotixLocationGo;
        public Text DistanceText => _distanceText;

        /// <summary>
        /// Scroll content, put back to the top when the page disappears.
        /// </summary>
        public RectTransform ViewContent => _viewContent;

        /// <summary>
        /// Redraws the comment rows from PlaceInfo.Comments; rows beyond the count are hidden.
        /// </summary>
        public override void IsRefreshCommentChanged(bool arg1)
        {
            base.IsRefreshCommentChanged(arg1);
            if (!arg1)
            {
                return;
            }
            var comments = PlaceInfo.Comments;
            _commentList.Reset(comments.Count);
            for (var i = 0; i < comments.Count; i++)
            {
                _commentList.Refresh(i, comments[i], (vm, o) => o.GetComponent<PublicCommentItem>().SetViewModel(vm));
            }
        }

        /// <summary>
        /// Redraws the figure cards from PlaceInfo.Cards; cards beyond the count are hidden.
        /// </summary>
        public override void IsRefreshCardChanged(bool arg1)
        {
            base.IsRefreshCardChanged(arg1);
            if (!arg1)
            {
                return;
            }
            var cards = PlaceInfo.Cards;
            _cardList.Reset(cards.Count);
            for (var i = 0; i < cards.Count; i++)
            {
                _cardList.Refresh(i, cards[i], (vm, o) => o.GetComponent<PdExploreFigureItem>().SetViewModel(vm));
            }
        }

        /// <summary>
        /// Called only for a place with an explore record. The button shows only when the place
        /// has narration, which then starts playing; an empty Audio stops the previous narration.
        /// The explore id is not needed to play it.
        /// </summary>
        public void SetAudio(int exploreId)
        {
            var audio = PlaceInfo.Audio;
            _musicView.gameObject.SetActive(!string.IsNullOrEmpty(audio));
            _musicView.Play(audio);
        }
    }
}
