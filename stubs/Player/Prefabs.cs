// The Player's part of the game's prefabs that a blank placeholder cannot guess: how many entries
// an array or list field holds where the game indexes them (slots of a row, wheel segments, level badges),
// the class of a list's cell template where the game casts it, and the children of an object where
// the game walks them (a row of tabs). Unity's prefab files are
// not here; each entry below is what the code that reads it expects.
using UnityEngine;

namespace TaldeTecPlayer
{
    public static class Prefabs
    {
        public static void Register()
        {
            // MineAwardView lays two awards to a row (ItemCount).
            EngineHost.PrefabArrayLengths["AwardGroupItem.Awards"] = 2;
            // PlayLevelGui has a badge for each level the server names (the seed's three).
            EngineHost.PrefabArrayLengths["PlayLevelGui.LevelItems"] = 3;
            // The lucky wheel has a segment for each prize of the list (the seed's eight), and its lamps
            // (LotteyLight's own example: fourteen).
            EngineHost.PrefabArrayLengths["LotteryGui.AwardItemList"] = 8;
            EngineHost.PrefabArrayLengths["LotteyLight.LightImages"] = 14;
            // A mail row has a read and an unread icon.
            EngineHost.PrefabArrayLengths["EmailViewItem._readIcons"] = 2;
            // The Mine page's new-message dot is hidden until HaveNewMessaga shows it.
            EngineHost.PrefabHidden.Add("NewMessageView._redDot");
            // MineGui's level badges are indexed by the level id (the seed's 1 to 3).
            EngineHost.PrefabArrayLengths["MineGui.levelTexs"] = 4;
            // The avatar picker has a choice for each head picture the server lists (the seed's four).
            EngineHost.PrefabArrayLengths["CheckBox.objs"] = 4;
            EngineHost.PrefabArrayLengths["CheckBox.selects"] = 4;
            EngineHost.PrefabArrayLengths["CheckBox.Icons"] = 4;
            // A figure set's cards lie three to a page (PathKnapsacksView): the table clones a CardItemGroup.
            EngineHost.PrefabFieldClasses["tableViewGo.cellTemplate"] = typeof(TaldeTec.CardItemGroup);
            EngineHost.PrefabArrayLengths["cellTemplate.Items"] = 3;
            // The journey's cards lie three to a row too (JourneyFigureGui): a FigureItemGroup of three JourneyFigureItems.
            EngineHost.PrefabArrayLengths["FigureItemGroup.Items"] = 3;
            // ActivityGui's tabs: child i opens GradeTaskType i.
            EngineHost.PrefabChildren["ActivityGui/Btns"] = new[] { "CommonTask", "Share", "Invite" };
            // The AR explore's start shows a role's birth year on four digit wheels, each a sprite for 0 to 9.
            EngineHost.PrefabArrayLengths["DisplayDate.diaplayDateNums"] = 4;
            EngineHost.PrefabArrayLengths["DisplayDateNum.spriteRenderers"] = 10;
            // A voiced dialogue line's playing sign blinks its two dots (TextureFrame).
            EngineHost.PrefabChildren["RoleDialogGui/PlayAudio"] = new[] { "Dot0", "Dot1" };
        }
    }
}
