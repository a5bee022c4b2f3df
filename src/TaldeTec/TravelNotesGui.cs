/*
 * Shows a travel note, where args[0] is the header title, args[1] the note source and args[2] its
 * numeric id. SetArgs publishes an open event and resets the view, then OnInitDataStart loads the
 * note content.
 */
using FensaBex.Common;
using FensaBex.UFrameComponent;
using DG.Tweening;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class TravelNotesGui : BaseGui
    {
        public ImageTextView NoteView;

        private GuiHeader header;

        private RectTransform content;

        public override void Init()
        {
            base.Init();
            var parent = GetComponent<GameObjectRef>();
            
            content = parent["Content"].GetComponent<RectTransform>();

            // Rebuilds the content layout at once whenever the note view reports a new size, so
            // the scroll area fits the loaded content.
            NoteView.ResetCallback = (Vector2 size) =>
            {
                LayoutRebuilder.ForceRebuildLayoutImmediate(content);
            };
            OpenHeader(parent);
        }

        public override void SetArgs()
        {
            base.SetArgs();
            // NoteId comes from args[2] through int.Parse, which throws if it isn't an integer.
            this.Publish(new OpenTravelNoteEvent()
            {
                NoteId = int.Parse(args[2].ToString())
            });

            // Scrolls back to the top for each note that is opened.
            content.anchoredPosition = Vector2.zero;
            header.SetTitle(args[0].ToString());
        }

        public override async void OnInitDataStart()
        {
            await NoteView.Load(args[1].ToString());
            base.OnInitDataStart();
        }

        private async void OpenHeader(GameObjectRef refs)
        {
            header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            header.Init(this,"相关游记",GuiHeader.BackType.Normal);
        }
    }
}
