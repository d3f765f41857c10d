// 杂七杂八函数
using UnityEngine;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.BZip2;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;

namespace GameUtility
{
    public sealed class Util
    {
        public static System.Version version = new System.Version(1, 0);

        //=======================
        // 其他函数
        //=======================

        // 各种背景的Layer号

        public static readonly int BACKGROUND_LAYER = 8;
        /// <summary>
        /// Each mask sets one bit for its layer, ready for Physics.Raycast: layer 8 gives 256, 9
        /// gives 512, 12 gives 4096 and 15 gives 32768.
        /// </summary>
        public static readonly int BACKGROUND_LAYER_MASK = (1 << BACKGROUND_LAYER);
        public static readonly int FLOOR_LAYER = 9;
        public static readonly int FLOOR_LAYER_MASK = (1 << FLOOR_LAYER);
        public static readonly int OBJECT_LAYER = 12;
        public static readonly int OBJECT_LAYER_MASK = (1 << OBJECT_LAYER);

        public static readonly int NGUI_LAYER = 15;
        public static readonly int NGUI_LAYER_MASK = (1 << NGUI_LAYER);

        public static readonly string SOLDIER_TAG = "Soldier";
        public static readonly string GENERAL_TAG = "General";

        public static readonly string UI_ROOT_2D    = "UI Root (2D)";
        public static readonly string UI_PANEL_2D    = "UIPanel - 2D UI";
        public static readonly string UI_2D_CAMERA  = "2D Camera";

        public static readonly string CLONE_NAME = "(Clone)";
        static GameMain m_GameMain = null;
        public static  GameMain gameMain
        {
            get
            {
                // The lookup is retried on every access until a main camera carrying a GameMain
                // component is found. After that the cached reference is returned, and until then
                // callers get null.
                if ((m_GameMain == null) && Camera.mainCamera)
                {
                    m_GameMain = Camera.mainCamera.GetComponent<GameMain>();
                }
                return m_GameMain;
            }
        }

        public static bool IsOverGUI()
        {
            // The ray starts from the UI camera at the mouse position and tests only the NGUI
            // layer, so world colliders under the cursor never count.
            Ray ray = gameMain.uiCamera.camera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            Physics.Raycast(ray, out hit, Mathf.Infinity, NGUI_LAYER_MASK);

            // When Raycast misses, hit stays default and its collider is null, so the result is
            // true only for a hit on an NGUI-layer collider.
            return (hit.collider != null);
           
        }

        public static GameObject FindChild(string strParent, string strChild)
        {
            // GameObject.Find returns active objects only, so an inactive parent makes this return
            // null even if the child exists.
            GameObject goParent = GameObject.Find(strParent);
            if (goParent != null)
            {
                Transform tran = goParent.transform.FindChild(strChild);
                if (tran != null)
                {
                    return tran.gameObject;
                }
            }

            return null;
        }

        /// <summary>
        /// Adds up the x and y of localPosition from trans up to, but not including, the object
        /// whose parent is named UI_ROOT_2D. Scale and rotation of the parents are ignored, and z
        /// is always 0. Example: a sprite at (10,5) under a panel at (100,200) under the root gives
        /// (110,205). The trans must sit somewhere below an object with that name.
        /// </summary>
        public static Vector3 GetSpritePos(Transform trans)
        {
            Vector3 pos3D = new Vector3(trans.localPosition.x, trans.localPosition.y, 0.0f);
            Transform parentTrans = trans;
            while (parentTrans.parent.name != UI_ROOT_2D)
            {
                parentTrans = parentTrans.parent;
                pos3D = new Vector3(pos3D.x + parentTrans.localPosition.x, pos3D.y + parentTrans.localPosition.y, 0.0f);
            }

            return pos3D;
        }

        public static T GetComponent<T>(string objName) where T : Component
        {
            GameObject obj = GameObject.Find(objName);
            if (obj)
            {
                // The component's object must also be named objName, so in practice this returns a
                // T on the found object itself or on a same-named descendant.
                return GetComponent<T>(obj, objName);
            }
            return null;
        }


        public static T GetComponent<T>(string objName, string typeObjName) where T : Component
        {
            GameObject obj = GameObject.Find(objName);
            if (obj)
            {
                return GetComponent<T>(obj, typeObjName);
            }
            return null;
        }

        public static T GetComponent<T>(GameObject obj, string typeObjName) where T : Component
        {
            // GetComponentsInChildren includes obj itself, and the first component in its order
            // whose object has the given name wins.
            T[] comps = obj.GetComponentsInChildren<T>();
            foreach (T comp in comps)
            {
                if (comp.gameObject.name == typeObjName)
                {
                    return comp;
                }
            }
            return null;
        }

        /// <summary>
        /// T must be an enum whose values carry StringValue attributes. Each attribute string is
        /// searched as a descendant name of control, and every match is stored under that name. A
        /// missing dictionary is created, existing entries with the same name are overwritten, and
        /// names not found are skipped without error.
        /// </summary>
        public static void EnumControlList<T>(GameObject control, ref Dictionary<string, GameObject> controlList)
        {
            if (controlList == null)
            {
                controlList = new Dictionary<string, GameObject>();
            }

            foreach (System.Enum enumCtrl in System.Enum.GetValues(typeof(T)))
            {
                // 控件名称用String Enum表示，读取时定位子控件σ
                string ctrlName = StringEnum.GetStringValue(enumCtrl);

                Transform transCom = GetComponent<Transform>(control.gameObject, ctrlName);
                if (transCom != null)
                {
                    controlList[ctrlName] = transCom.gameObject; // 保存控件列表
                }
            }
        }

       public static bool setUISpriteImage(UISprite sprite, int value)
        {
            if (sprite == null)
            {
                return false;
            }
            // The id is resolved through GameConfig to an atlas name and a sprite name. Every
            // early false return leaves the sprite unchanged.
            UIImage info = GameConfig.Instance.GetUIImageInfo(value);
            if (info == null)
            {
                return false;
            }

            string path = "UI/Image/" + info.AtlasName;
            // Atlases are loaded from the "UI/Image/" resource folder by name, and a failed load
            // returns false before the atlas is assigned.
            UIAtlas atlas = ResourceManager.Load(path, typeof(UIAtlas)) as UIAtlas;
            if (atlas == null)
            {
                return false;
            }
            sprite.atlas = atlas;
            sprite.spriteName = info.ResName;
            // The check is for the exact type, so any sprite other than a UICardSprite is scaled
            // to its sprite's outer pixel size. Example: a 64×32 sprite gets scale (64,32,1).
            if (sprite.GetType() != typeof(UICardSprite))
            {
                sprite.gameObject.transform.localScale = new Vector3(sprite.sprite.outer.width, sprite.sprite.outer.height, 1.0f);
            }
            return true;
        }

        // The scale that a factor applies to after setUISpriteImage. Other sprites were just sized
        // to their pixels, but a UICardSprite keeps its scale, so it counts from the scale it had at
        // its first image, kept in baseScale, rather than again on each call.
        public static Vector3 getIconBaseScale(UISprite sprite, ref Vector3? baseScale)
        {
            if (baseScale == null)
            {
                // The first scale seen is stored through the ref and never replaced while it is
                // non-null.
                baseScale = sprite.transform.localScale;
            }
            return sprite.GetType() == typeof(UICardSprite) ? baseScale.Value : sprite.transform.localScale;
        }

        public static bool setUISpriteImage(UISprite sprite, int value, float scale)
        {
            if (sprite == null)
            {
                return false;
            }
            if (!setUISpriteImage(sprite, value))
            {
                return false;
            }
            // The factor multiplies the scale left by the call above, only on x and y. Example: a
            // 64×32 sprite with scale 0.5 ends at (32,16,1). A UICardSprite keeps its old scale,
            // so each call multiplies it again.
            Vector3 scaleVector = sprite.transform.localScale;
            scaleVector.x *= scale;
            scaleVector.y *= scale;
            sprite.transform.localScale = scaleVector;
            return true;
        }

        public static bool setUISpriteImage(UISprite spr, string name)
        {
            if (spr == null)
            {
                return false;
            }
            // The name is looked up in the sprite's current atlas. Unlike the id overload, every
            // sprite type is resized here, UICardSprite included.
            spr.spriteName = name;
            spr.gameObject.transform.localScale = new Vector3(spr.sprite.outer.width, spr.sprite.outer.height, 1.0f);
            return true;
        }

        public static bool setUISpriteImage(UISprite spr, string name, float scale)
        {
            if (spr == null)
            {
                return false;
            }

            if(!setUISpriteImage(spr, name))
            {
                return false;
            }
            // Scales x and y after the pixel sizing above, with the same arithmetic as the id
            // overload.
            Vector3 scaleVector = spr.transform.localScale;
            scaleVector.x *= scale;
            scaleVector.y *= scale;
            spr.transform.localScale = scaleVector;
            return true;
        }

        public static bool setUISpriteImage(UISprite spr, UIAtlas atlas, string name)
        {
            if (spr == null)
            {
                return false;
            }
            // The atlas is assigned before the name, so the name is resolved in the new atlas when
            // the size is read.
            spr.atlas = atlas;
            spr.spriteName = name;
            spr.gameObject.transform.localScale = new Vector3(spr.sprite.outer.width, spr.sprite.outer.height, 1.0f);
            return true;
        }

        public static bool setUISpriteImage(UISprite spr, UIAtlas atlas, string name, float scale)
        {
            if (spr == null)
            {
                return false;
            }
            if (!setUISpriteImage(spr, atlas, name))
            {
                return false;
            }
            // With scale 2, a 40×40 sprite ends at (80,80,1).
            Vector3 scaleVector = spr.transform.localScale;
            scaleVector.x *= scale;
            scaleVector.y *= scale;
            spr.transform.localScale = scaleVector;
            return true;
        }

        public static void setItemBGSpriteColor(UISprite spr, ItemInfo itemInfo)
        {
            if (spr == null)
            {
                return;
            }

            if (itemInfo == null)
            {
                setUISpriteImage(spr, "ICON_White");
                return;
            }

            // Maps each quality level to a frame sprite in the current atlas. Unknown values and a
            // null itemInfo both fall back to "ICON_White".
            switch (itemInfo.nQuality)
            {
                case (int)ItemQuality.ItemQuality_White:
                    setUISpriteImage(spr, "ICON_White");
                    break;
                case (int)ItemQuality.ItemQuality_Green:
                    setUISpriteImage(spr, "ICON_Green");
                    break;
                case (int)ItemQuality.ItemQuality_Blue:
                    setUISpriteImage(spr, "ICON_Blue");
                    break;
                case (int)ItemQuality.ItemQuality_Purple:
                    setUISpriteImage(spr, "ICON_Purple");
                    break;
                case (int)ItemQuality.ItemQuality_Orange:
                    setUISpriteImage(spr, "ICON_Orange");
                    break;
                case (int)ItemQuality.ItemQuality_Red:
                    setUISpriteImage(spr, "ICON_Red");
                    break;
                default:
                    setUISpriteImage(spr, "ICON_White");
                    break; 
            }
        }

        public static void setGeneralItemBGSpriteColor(UISprite spr, GeneralInfo generalInfo)
        {
            if (spr == null)
            {return;}

            if (generalInfo == null )
            { setUISpriteImage(spr, "ICON_White");return ;}

            // Uses the same six frame sprites as setItemBGSpriteColor, keyed by the general's Rank
            // instead of item quality.
            switch (generalInfo.Rank)
            {
                case (int)GeneralRank.GeneralRank_white:
                    setUISpriteImage(spr, "ICON_White");
                    break;
                case (int)GeneralRank.GeneralRank_green:
                    setUISpriteImage(spr, "ICON_Green");
                    break;
                case (int)GeneralRank.GeneralRank_blue:
                    setUISpriteImage(spr, "ICON_Blue");
                    break;
                case (int)GeneralRank.GeneralRank_purple:
                    setUISpriteImage(spr, "ICON_Purple");
                    break;
                case (int)GeneralRank.GeneralRank_orange:
                    setUISpriteImage(spr, "ICON_Orange");
                    break;
                case (int)GeneralRank.GeneralRank_red:
                    setUISpriteImage(spr, "ICON_Red");
                    break;
                default:
                    setUISpriteImage(spr, "ICON_White");
                    break; 
            }
        }

        public static void setGeneralBGColor(UISprite spr,GeneralInfo generalInfo)
        {
            if (spr == null) return;
            // A null general hides the sprite instead of drawing a white frame. Any non-null
            // general turns it back on before its frame is set.
            if (generalInfo == null) { spr.enabled = false; return; }
            spr.enabled = true;
            switch (generalInfo.Rank)
            {
                case (int)GeneralRank.GeneralRank_red:
                    // Sprite names come from the global string table by id rather than being fixed
                    // here. White and any unknown rank share the last entry.
                    setUISpriteImage(spr, GameConfig.Instance.GetGloableString(8163));
                    break;
                case (int)GeneralRank.GeneralRank_purple:
                    setUISpriteImage(spr, GameConfig.Instance.GetGloableString(8165));
                    break;
                case (int)GeneralRank.GeneralRank_orange:
                    setUISpriteImage(spr, GameConfig.Instance.GetGloableString(8164));
                    break;
                case (int)GeneralRank.GeneralRank_green:
                    setUISpriteImage(spr, GameConfig.Instance.GetGloableString(8167));
                    break;
                case (int)GeneralRank.GeneralRank_blue:
                    setUISpriteImage(spr, GameConfig.Instance.GetGloableString(8166));
                    break;
                case (int)GeneralRank.GeneralRank_white:
                default:
                    setUISpriteImage(spr, GameConfig.Instance.GetGloableString(8168));
                    break; 
            }
        }

        public static string GetGeneralColor(int rank)
        {
            // Returns six-digit hex RGB text with no leading '#'. Unknown ranks give "FFFFFF".
            switch (rank)
            {
                case (int)GeneralRank.GeneralRank_blue:
                    return "3698dd";
                case (int)GeneralRank.GeneralRank_green:
                    return "86a242";
                case (int)GeneralRank.GeneralRank_orange:
                    return "e37226";
                case (int)GeneralRank.GeneralRank_purple:
                    return "7c2ad8";
                case (int)GeneralRank.GeneralRank_red:
                    return "d81212";
                case (int)GeneralRank.GeneralRank_white:
                default:
                    return "FFFFFF";
            }
        }

        public static string GetItemColor(int Quality)
        {
            // Uses bare numbers instead of an enum. The strings returned match GetGeneralColor for
            // the ranks with the same colour names: 2 green, 3 blue, 4 purple, 5 orange, 6 red,
            // and 1 or any other value gives "FFFFFF".
            switch (Quality)
            {
                case 3:
                    return "3698dd";
                case 2:
                    return "86a242";
                case 5:
                    return "e37226";
                case 4:
                    return "7c2ad8";
                case 6:
                    return "d81212";
                case 1:
                default:
                    return "FFFFFF";
            }
        }
        public static void PlayLevelUpAni(GameObject objLevel)
        {
            if (objLevel == null)
            {
                return;
            }

            Vector3 scale = objLevel.transform.localScale;
            TweenScale ts = objLevel.GetComponent<TweenScale>();
            // A tween still running is jumped to its end first, so the scale read is its target.
            // Without this, a second call during the animation would double an already enlarged
            // scale.
            if (ts != null && ts.enabled)
            {
                ts.Sample(1, true);
                scale = objLevel.transform.localScale;
            }
            if (ts == null)
            {
                ts = objLevel.gameObject.AddComponent<TweenScale>();
            }
            if(ts != null)
            {
                ts.delay = 0.1f;
                ts.duration = 0.2f;
                ts.method = UITweener.Method.EaseInOut;
                // The object starts at twice its resting scale and shrinks back to it. For scale
                // (1,1,1) it goes from (2,2,2) to (1,1,1) over 0.2 s after a 0.1 s delay.
                ts.from = scale*2.0f;
                ts.to = scale;
                ts.Reset();
                // Reset and Sample(0) place the object at the enlarged start at once, so it does
                // not show at normal size during the delay.
                ts.Sample(0.0f, false);
                ts.Play(true);
            }
        }

       public static BasicGeneralInfo ConvertBasicGeneralInfo(torvaro.GeneralBasicData info)
        {
            // info is not null-checked here. The converters below test each general for null and
            // id > 0 before calling this.
            BasicGeneralInfo newInfo = new BasicGeneralInfo();
            
            newInfo.simpleGeneral.id = info.id;
            newInfo.simpleGeneral.lv = info.level;
            newInfo.simpleGeneral.star = info.star;
            newInfo.current_soldier_id = info.current_soldier_id;
            newInfo.current_soldier_level = info.current_soldier_level;
            newInfo.current_formation_id = info.current_formation_id;

            newInfo.equip1_id = info.equip1_id;
            newInfo.equip1_Lv = info.equip1_level;
            newInfo.equip2_id = info.equip2_id;
            newInfo.equip2_Lv = info.equip2_level;
            newInfo.equip3_id = info.equip3_id;
            newInfo.equip3_Lv = info.equip3_level;

            newInfo.skill1_id = info.skill1_id;
            newInfo.skill2_id = info.skill2_id;
            newInfo.skill3_id = info.skill3_id;
            newInfo.assist_general_hp = info.assistant_general_hp;
            newInfo.assist_general_atk = info.assistant_general_attack;

            return newInfo;
        }

        public static Reinforcements ConvertReinforcements(torvaro.TargetBasicInfo info)
        {
            if (info == null)
            {
                return null;
            }
            Reinforcements advInfo = new Reinforcements();

            SimpleFriendInfo newInfo = null;
            newInfo = new SimpleFriendInfo();
            newInfo.Name = System.Text.Encoding.UTF8.GetString(info.name);
            newInfo.Level = info.level;
            newInfo.type = FriendTypes.none;

            advInfo.simplePlayer = newInfo;

            // Only the first slot with a positive id is kept, checked in order 1, 2, 3. If all
            // three are empty, basicGeneral keeps whatever the Reinforcements constructor set.
            if (info.general1 != null && info.general1.id > 0)
            {
                advInfo.basicGeneral = ConvertBasicGeneralInfo(info.general1);
            }
            else if (info.general2 != null && info.general2.id > 0)
            {
                advInfo.basicGeneral = ConvertBasicGeneralInfo(info.general2);
            }
            else if (info.general3 != null && info.general3.id > 0)
            {
                advInfo.basicGeneral = ConvertBasicGeneralInfo(info.general3);
            }         

            return advInfo;
        }

        public static TianTiPlayerInfo ConvertTianTiPlayerInfo(torvaro.TiantiTargetSimpleInfo info)
        {
            if (info == null)
            {
                return null;
            }

            TianTiPlayerInfo player = new TianTiPlayerInfo();

            player.name = System.Text.Encoding.UTF8.GetString(info.name);
		    player.lv = info.level;
		    player.rank = info.ranking;
            player.generalId = info.general_id;
            // This summary carries only a general id, so the generals list is emptied and
            // generalId is taken straight from the message.
            player.generals.Clear();

            return player;
        }

        public static TianTiPlayerInfo ConvertTianTiPlayerInfo(torvaro.TargetBasicInfo info)
        {
            if (info == null)
            {
                return null;
            }

            TianTiPlayerInfo player = new TianTiPlayerInfo();

		    player.name = System.Text.Encoding.UTF8.GetString(info.name);
		    player.lv = info.level;
		    player.rank = info.ranking;

            // All valid slots are added in order, skipping empty ones. The generals list is
            // therefore 0 to 3 long and its indexes need not match the slot numbers.
            if (info.general1 != null && info.general1.id > 0)
            {
                player.generals.Add(ConvertBasicGeneralInfo(info.general1));
            }
            if (info.general2 != null && info.general2.id > 0)
            {
                player.generals.Add(ConvertBasicGeneralInfo(info.general2));
            }
            if (info.general3 != null && info.general3.id > 0)
            {
                player.generals.Add(ConvertBasicGeneralInfo(info.general3));
            }
            // generalId is the first general that was kept. Example: slot 1 has id 0 and slot 2
            // has id 57, so generalId becomes 57; with no valid slot it keeps its default.
            if (player.generals.Count>0 && player.generals[0].simpleGeneral != null)
            {
                player.generalId = player.generals[0].simpleGeneral.id;
            }            

            return player;
        }

        public static SimplePlayerInfo ConvertSimplePlayerInfo(torvaro.TargetBasicInfo info)
        {
            if (info == null)
            {
                return null;
            }

            SimplePlayerInfo player = new SimplePlayerInfo();

            player.name = System.Text.Encoding.UTF8.GetString(info.name);
            player.lv = info.level;

            if (info.general1 != null && info.general1.id > 0)
            {
                player.generals.Add(ConvertBasicGeneralInfo(info.general1));
            }
            if (info.general2 != null && info.general2.id > 0)
            {
                player.generals.Add(ConvertBasicGeneralInfo(info.general2));
            }
            if (info.general3 != null && info.general3.id > 0)
            {
                player.generals.Add(ConvertBasicGeneralInfo(info.general3));
            }

            return player;
        }

        public static SimpleManorPlayerInfo ConvertSimpleManorPlayerInfo(torvaro.TargetBasicInfo info)
        {
            if (info == null)
            {
                return null;
            }
            Debug.Log("ConvertSimpleManorPlayerInfo1()" + ToUTF8(info.name));
            SimpleManorPlayerInfo player = new SimpleManorPlayerInfo();

            // A null or empty name decodes to an empty string, and such a target gives null even
            // though a player object was already built.
            if (ToUTF8(info.name) == string.Empty)
            {
                return null;
            }
            Debug.Log("ConvertSimpleManorPlayerInfo2()");
            player.name = ToUTF8(info.name);
            player.lv = info.level;
            // money is filled from the gold looted from the target's manor.
            player.money = info.looted_manor_gold;

            if (info.general1 != null && info.general1.id > 0)
            {
                player.generals.Add(ConvertBasicGeneralInfo(info.general1));
            }
            if (info.general2 != null && info.general2.id > 0)
            {
                player.generals.Add(ConvertBasicGeneralInfo(info.general2));
            }
            if (info.general3 != null && info.general3.id > 0)
            {
                player.generals.Add(ConvertBasicGeneralInfo(info.general3));
            }

            return player;
        }

        public static ChatInfo ConvertChatInfo(torvaro.CaChatNtf  info)
        {
            if (info == null)
            {
                return null;
            }
            ChatInfo chat = new ChatInfo();

            // The channel number is cast directly, so it must equal the numeric value of the
            // matching ChatTypes member.
            chat.chatType = (ChatTypes)info.channel;
            // Null byte arrays become empty strings through ToUTF8, so sender and content are
            // never null.
            chat.senderName = ToUTF8(info.sender_name);
            chat.content = ToUTF8(info.content);
            chat.vipLevel = info.sender_vip_level;

            return chat;
        }

        // 转化为金币形式
        public static string ToFormatMoney(int money)
        {
            string strMoney = GameConfig.Instance.GetGloableString(3090);
            if(strMoney == null)
                strMoney = "W";

            // Integer division drops the remainder. 99999 gives 9, below 10, so "99999" is
            // returned; 100000 gives 10, so "10" is followed by the suffix string. Negative
            // amounts always give the plain number.
            int showNum = money / 10000;
            if (showNum < 10)
            {
                return money.ToString();
            }
            return string.Format("{0}{1}", showNum, strMoney);
        }

        public static string ToUTF8(string strInfo)
        {
            // Encodes to UTF-8 and decodes back, so the text is returned unchanged except that
            // unpaired surrogates become U+FFFD.
            byte[] utf8Bytes = System.Text.Encoding.UTF8.GetBytes(strInfo);
            string strUTF8 = System.Text.Encoding.UTF8.GetString(utf8Bytes);
            return strUTF8;

        }

        public static string ToUTF8(byte[] strInfo)
        {
            if (strInfo == null)
            {
                return string.Empty;
            }
            return System.Text.Encoding.UTF8.GetString(strInfo);
        }

        public static string ConvertString(string chars,System.Text.Encoding enc)
        {
            // Characters that enc cannot encode come back as its fallback character. With ASCII,
            // for example, "é" becomes "?".
            byte[] bytes = enc.GetBytes(chars);
            char[] chars1 = new char[enc.GetCharCount(bytes, 0, bytes.Length)];
            enc.GetChars(bytes, 0, bytes.Length, chars1, 0);
            string str = new string(chars1);
            return str;
        }

        public static int GetStringByteLenght(string str)
        {
            // In UTF-16 little-endian each char gives a low byte at an even index, always counted,
            // and a high byte at an odd index, counted only when nonzero. ASCII chars count 1 and
            // most CJK chars count 2: "a中" gives 61 00 2D 4E, so the result is 3.
            byte[] encodedBytes = System.Text.Encoding.Unicode.GetBytes(str);

            int length = 0;
            for (int i = 0; i < encodedBytes.GetLength(0); i++)
            {
                if ((i % 2) == 0)
                {
                    length++;
                }
                else
                {
                    if (encodedBytes[i] > 0)
                    {
                        length++;
                    }
                }
            }

            return length;
        }

        public static DateTime GetDataTime(int timeStamp)
        {
            // The Unix epoch is passed through CurrentTimeZone.ToLocalTime, and the elapsed
            // seconds are added to that.
            DateTime dt = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            // Appending seven zeros multiplies the seconds by 10,000,000, the number of ticks in a
            // second. 90 becomes 900000000 ticks, which is 90 seconds, and a negative stamp keeps
            // its sign.
            long lTime = long.Parse(timeStamp.ToString() + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            return dt.Add(toNow);
        }

        public static int ConvertDateTimeStamp(System.DateTime time)
        {
            System.DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            // The inverse of GetDataTime against the same local epoch. The cast to int drops
            // fractions, so 90.7 seconds gives 90.
            return (int)(time - startTime).TotalSeconds;
        }

        public static DateTime GetNoralTime(string now)
        {
            string time = now;
            DateTime dt = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            // now must hold only an optional sign and digits; other text makes long.Parse throw.
            long lTime = long.Parse(time + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            DateTime dtResult = dt.Add(toNow);
            return dtResult;
        }

        public static string CreatePayOrderid()
        {
            string strUserId = NetworkManager.Instance.userid;
            DateTime curTime = DateTime.Now;
            // The user id is followed by 14 digits: a four-digit year, then two digits each for
            // month, day, hour, minute and second in local time. Two calls within the same second
            // give the same id.
            string strOrderid = string.Format("{0}{1:d4}{2:d2}{3:d2}{4:d2}{5:d2}{6:d2}", strUserId, curTime.Year, curTime.Month, curTime.Day, curTime.Hour, curTime.Minute, curTime.Second);
            return strOrderid;
        }

        public static string GetFilename(string path)
        {
            // Only the text after the last '/' or '\' is used, with its extension removed.
            // "a/b.txt" gives "b", and a path ending in a separator gives an empty string.
            for (int i = path.Length - 1; 0 <= i; i--)
            {
                if (path[i] == '/' || path[i] == '\\')
                {
                    if (i == path.Length - 1)
                        return string.Empty;
                    return TrimFileExt(path.Substring(i + 1));
                }
            }

            return TrimFileExt(path);
        }

        public static string GetFilenameExt(string path)
        {
            // Like GetFilename but the extension is kept: "a/b.txt" gives "b.txt".
            for (int i = path.Length - 1; 0 <= i; i--)
            {
                if (path[i] == '/' || path[i] == '\\')
                {
                    if (i == path.Length - 1)
                        return string.Empty;
                    return path.Substring(i + 1);
                }
            }

            return path;
        }

        public static string GetFileExt(string path)
        {
            // Returns the text after the last '.', without the dot: "a/b.txt" gives "txt". With no
            // dot the result is empty.
            for (int i = path.Length - 1; 0 <= i; i--)
            {
                if (path[i] == '.')
                {
                    return path.Substring(i + 1);
                }
            }

            return string.Empty;
        }

        public static string TrimFilenameExt(string path)
        {
            // Returns the part before the last separator, without that separator: "a/b/c.txt"
            // gives "a/b". A bare file name gives an empty string.
            for (int i = path.Length - 1; 0 <= i; i--)
            {
                if (path[i] == '/' || path[i] == '\\')
                {
                    return path.Substring(0, i);
                }
            }

            return string.Empty;
        }

        public static string TrimFileExt(string filename)
        {
            // Only the last dot is removed, so "x.tar.gz" gives "x.tar". A name without a dot is
            // returned whole.
            for (int i = filename.Length - 1; 0 <= i; i--)
            {
                if (filename[i] == '.')
                {
                    return filename.Substring(0, i);
                }
            }

            return filename;
        }

        public static string GetUTF8String(byte[] buffer)
        {
            if (buffer == null)
            {
                return null;
            }
            // Buffers of three bytes or fewer are decoded directly, because only a longer buffer
            // is tested for the UTF-8 byte-order mark.
            if (buffer.Length <= 3)
            {
                return System.Text.Encoding.UTF8.GetString(buffer);
            }
            // 判断码客UTF-8编码前缀: EF BB BF
            byte[] preamble = new byte[3] { 0xef, 0xbb, 0xbf };
            if (buffer[0] == preamble[0] && buffer[1] == preamble[1] && buffer[2] == preamble[2])
            {
                // 去掉前缀再尝试解编码
                return new System.Text.UTF8Encoding(false).GetString(buffer, 3, buffer.Length - 3);
            }
            return System.Text.Encoding.UTF8.GetString(buffer);
        }

        public static byte[] CompressBytes(byte[] bytes)
        {
            using (MemoryStream outStream = new MemoryStream())
            {
                using (BZip2OutputStream outFile = new BZip2OutputStream(outStream))
                {
                    outFile.Write(bytes, 0, bytes.Length);
                    // Closing the BZip2 stream writes its last block. MemoryStream.ToArray still
                    // returns the data after the memory stream itself has been closed.
                    outFile.Close();
                    return outStream.ToArray();
                }
            }
        }

        public static byte[] DecompressBytes(byte[] bytes)
        {
            using (MemoryStream msInput = new MemoryStream())
            {
                // Despite the names, msOutput wraps the compressed input and msInput collects the
                // decoded bytes, 4096 at a time until Read returns 0.
                using (MemoryStream msOutput = new MemoryStream(bytes))
                {
                    using (BZip2InputStream inputStream = new BZip2InputStream(msOutput))
                    {
                        int readLenght = 0;
                        byte[] bytBuffer = new byte[4096];
                        while ((readLenght = inputStream.Read(bytBuffer, 0, bytBuffer.Length)) != 0)
                        {
                            msInput.Write(bytBuffer, 0, readLenght);
                        }
                    }
                    return msInput.ToArray();
                }
            }
        }

        public static bool Compress(string filename)
        {
            ZipOutputStream s = null;

            try
            {
                // The archive is written beside the source with its extension replaced, so
                // "data/save.dat" becomes "data/save.zip". File.Create overwrites an archive of
                // that name.
                string destFilename = TrimFileExt(filename) + ".zip";
                FileStream outFs = File.Create(destFilename);
                if(outFs == null )
                    return false;

                FileStream inputStream = File.OpenRead(filename);
                byte[]  buffer = new byte[inputStream.Length];
                // The whole file is read in one call into a buffer sized from its length.
                inputStream.Read(buffer, 0, buffer.Length);

                s = new ZipOutputStream(outFs);
                // Level 9 is SharpZipLib's strongest compression.
                s.SetLevel(9);

                // The entry holds only the file name with its extension, so no folders are stored
                // in the archive.
                ZipEntry entry = new ZipEntry(Util.GetFilenameExt(filename));
                entry.DateTime = DateTime.Now;
                entry.Size = inputStream.Length;
                
                s.PutNextEntry(entry);
                s.Write(buffer, 0, buffer.Length);

                s.Finish();
                s.Close();
                outFs.Close();
                inputStream.Close();
            }
            catch (Exception e)
            {
                // Any exception from opening, reading or writing makes the result false.
                return false;
            }
            return true;
        }

        public static bool Decompress(string sourceFilePath, string destinationPath)
        {
            try
            {
                using (ZipInputStream zipins = new ZipInputStream(File.OpenRead(sourceFilePath)))
                {
                    string baseDir = GetExtractBaseDir(destinationPath);
                    ZipEntry zEntry = null;
                    while ((zEntry = zipins.GetNextEntry()) != null)
                    {
                        string directoryName = Path.GetDirectoryName(zEntry.Name);
                        string fileName = Path.GetFileName(zEntry.Name);
                        // Entries with no file name part are directory records, so they are
                        // skipped; their folders are created on demand for the files inside them.
                        if (!String.IsNullOrEmpty(fileName))
                        {
                            // The entry name is appended as plain text, so destinationPath
                            // normally ends with a separator.
                            string targetPath = Path.GetFullPath(destinationPath + zEntry.Name);
                            // A target whose full path does not start with the base folder stops
                            // extraction with false. Files already written by that point stay on
                            // disk.
                            if (!targetPath.StartsWith(baseDir, StringComparison.Ordinal))
                            {
                                return false;
                            }
                            Directory.CreateDirectory(Path.GetDirectoryName(targetPath));
                            using (FileStream streamWriter = File.Create(targetPath))
                            {
                                int size = 4096;
                                byte[] data = new byte[size];
                                while ((size = zipins.Read(data, 0, data.Length)) != 0)
                                {
                                    streamWriter.Write(data, 0, size);
                                }
                                streamWriter.Close();
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Works out the folder that every extracted file must stay inside. An empty path means the
        /// current folder. Without a trailing separator the parent folder is used, because
        /// "out/pre" plus "a.txt" gives "out/prea.txt", which lies in "out".
        /// </summary>
        private static string GetExtractBaseDir(string destinationPath)
        {
            if (String.IsNullOrEmpty(destinationPath))
            {
                destinationPath = "." + Path.DirectorySeparatorChar;
            }
            string full = Path.GetFullPath(destinationPath);
            char last = destinationPath[destinationPath.Length - 1];
            if (last != '/' && last != '\\')
            {
                string parent = Path.GetDirectoryName(full);
                if (parent != null)
                {
                    full = parent;
                }
            }
            full = full.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            // The closing separator keeps a sibling folder such as "/x/outside" from passing the
            // prefix test for "/x/out".
            return full + Path.DirectorySeparatorChar;
        }

        public static string MakeMD5(System.Text.Encoding encode, string sourceString)
        {
            // The 16-byte digest becomes 32 lowercase hex characters.
            MD5 md5Hasher = MD5.Create();

            // Convert the input string to a byte array and compute the hash.
            byte[] data = md5Hasher.ComputeHash(encode.GetBytes(sourceString));

            // Create a new Stringbuilder to collect the bytes
            // and create a string.
            StringBuilder sBuilder = new StringBuilder();

            // Loop through each byte of the hashed data 
            // and format each one as a hexadecimal string.
            for (int i = 0; i < data.Length; i++)
            {
                sBuilder.Append(data[i].ToString("x2"));
            }

            // Return the hexadecimal string.
            return sBuilder.ToString();
        }

        public static void Log(string logText)
        {
            // Each line goes to the log file and, when a GameMain with an on-screen debug text
            // exists, to that text as well.
            GameLog.Instance.Log(logText);

            if (gameMain != null && gameMain.guiTextDebug != null)
            {
                gameMain.guiTextDebug.Log(logText);
            }
        }

        public static void AmbientDark(float color = 0.2f)
        {
            // The tint alpha is 1 minus color, so the default 0.2 gives alpha 0.8. The coroutine
            // needs GameMain, and it runs only when that GameMain has been found.
            gameMain.StartCoroutine(AmbientTo(new Color(1, 1, 1, (1.0f - color))));
        }

        public static void AmbientLight(float color = 1.0f)
        {
            // Uses the same formula as AmbientDark; only the default differs, and 1.0 gives alpha
            // 0.
            gameMain.StartCoroutine(AmbientTo(new Color(1, 1, 1, (1.0f - color))));
        }

        private static IEnumerator AmbientTo(Color color)
        {
            GameObject obj = GameObject.Find("Blackboard");
            if (obj != null)
            {
                Color col = obj.renderer.material.GetColor("_TintColor");

                // The gap is split into ten equal steps, one every 0.02 s, so the tint reaches the
                // target after about 0.2 s. If no object named "Blackboard" exists, nothing
                // changes.
                Color delta = color - col;
                delta /= 10.0f;

                for (int i = 0; i < 10; i++)
                {
                    col += delta;

                    obj.renderer.material.SetColor("_TintColor", col);

                    yield return new WaitForSeconds(0.02f);
                }
            }
        }
    }
}
