/*
 * Shows a titled note; args[0] is the header title and args[1] the note source, and the header is
 * created once and then reused. Reopening with the same title only scrolls the content back to the
 * top and does not reload it.
 */
using DG.Tweening;
using FensaBex.Common;
using FensaBex.UFrameComponent;
using UnityEngine;

namespace TaldeTec
{
	public class NoteGui:BaseGui
	{

		public ImageTextView NoteView;
		
		private GuiHeader _header;

		private string _headName;

		private Transform _content;

		public override void Init()
		{
			base.Init();
			
			var refs = GetComponent<GameObjectRef>();
			
			_content = refs["Content"].transform;
		}

		public override async void OnInitDataStart()
		{
			if (_header==null)
			{
				var parent = GetComponent<GameObjectRef>();
				var headerObj = parent["Header"];
				_header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(headerObj.transform);
				_header.Init(this,"",GuiHeader.BackType.Normal);
			}
			if (args.Length!=0)
			{
				if (_headName!=null&&_headName.Equals(args[0].ToString()))
				{
					_content.localPosition = Vector3.zero;
				}
				else
				{
					_headName = args[0].ToString();
					
					_header.SetTitle(_headName);

					// More than two arguments selects a local load; otherwise the note is fetched
					// and awaited before the base start runs.
					if (args.Length>2)
					{
						if (args[1]!=null)
						{
							NoteView.LocalLoad(args[1].ToString());
						}

					}
					else
					{
						if (args[1]!=null)
						{
							await NoteView.Load(args[1].ToString());
						}
					}

				}
			}
			
			base.OnInitDataStart();
		}
	}
}
