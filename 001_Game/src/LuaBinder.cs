/*
 * Maps a bare type name to the static Register method of the matching "...Wrap" class and calls it
 * with the Lua state pointer L, at most once per name for the life of the process. The caller
 * passes a name such as "Camera"; Bind checks the shared wrapList, records the name, appends
 * "Wrap", and then a string switch picks the one Register call to make. Because wrapList is static
 * and keyed by name alone, every caller and every state pointer share it. A name that matches no
 * case is still recorded, and no Register runs for it.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using LuaInterface;

/// <summary>
/// 注册LUA中要使用到的C#类型
/// </summary>
public static class LuaBinder
{
    /// <summary>
    /// Holds each bare name Bind has accepted, without the "Wrap" suffix, in the order each was
    /// first passed. Bind only ever adds to it, so a name stays until other code removes it or
    /// clears the list, and while it is present Bind returns early for it. Lookup uses
    /// List.Contains, a case-sensitive linear scan, so "camera" and "Camera" count as two different
    /// names. Since the field is public, code elsewhere can add a name to stop Bind from
    /// registering it, or remove one so the next Bind runs its Register again.
    /// </summary>
    public static List<string> wrapList = new List<string>();

    /// <summary>
    /// L is handed unchanged to the chosen Register method; Bind never reads or checks it, so a
    /// zero pointer is not caught here. The type parameter defaults to null, so Bind(L) with no
    /// name returns at once and records nothing. Bind returns void, so a caller can't tell whether
    /// a Register ran, the name was a repeat, or no case matched.
    /// </summary>
    public static void Bind(System.IntPtr L, string type = null)
    {
        // The null test comes first and short-circuits. Without it, null would be stored in
        // wrapList and then concatenated into just "Wrap", which matches no case. Example: the
        // first Bind(L, "Transform") passes this test and reaches TransformWrap.Register; a second
        // Bind(L, "Transform"), even with a different L, stops here.
        if (type == null || wrapList.Contains(type))
        {
            // Leaves wrapList unchanged and calls no Register, so repeated calls with the same
            // name cost only the list scan.
            return;
        }

        // The name is recorded before the switch and before Register runs. A name with no case,
        // such as a misspelt one, is therefore remembered, and later calls with it return early.
        // If Register throws, the name stays recorded and a later Bind with that name will not try
        // again. If Register itself calls Bind with the same name, that inner call returns at the
        // guard instead of recursing.
        wrapList.Add(type);
        // The suffix is added only after recording, so wrapList holds "Camera" while the switch
        // compares "CameraWrap". A caller who passes a name that already ends in Wrap, such as
        // "CameraWrap", produces "CameraWrapWrap". That matches nothing, and "CameraWrap" stays in
        // the list as a separate entry.
        type = type + "Wrap";

        // The string switch needs an exact, case-sensitive match, and it has no default, so an
        // unknown name falls out silently. Each case ends in break because C# forbids falling
        // through into the next label. The order of the labels does not affect which one matches,
        // and this method makes exactly one Register call or none.
        switch (type)
        {
            // Each label equals the name of the class its body calls. To expose another type, add
            // a case whose label is that class's name and whose body calls its Register; callers
            // then pass the label minus "Wrap". For example, "AiShowLog" reaches this case.
            case "AiShowLogWrap":
                AiShowLogWrap.Register(L);
                break;
            case "AnimationBlendModeWrap":
                AnimationBlendModeWrap.Register(L);
                break;
            case "AnimationClipWrap":
                AnimationClipWrap.Register(L);
                break;
            case "AnimationStateWrap":
                AnimationStateWrap.Register(L);
                break;
            case "AnimationWrap":
                AnimationWrap.Register(L);
                break;
            case "AnimatorClipInfoWrap":
                AnimatorClipInfoWrap.Register(L);
                break;
            case "AnimatorCullingModeWrap":
                AnimatorCullingModeWrap.Register(L);
                break;
            case "AnimatorStateInfoWrap":
                AnimatorStateInfoWrap.Register(L);
                break;
            case "AnimatorWrap":
                AnimatorWrap.Register(L);
                break;
            case "AppConstWrap":
                AppConstWrap.Register(L);
                break;
            case "ApplicationWrap":
                ApplicationWrap.Register(L);
                break;
            case "AssetBundleWrap":
                AssetBundleWrap.Register(L);
                break;
            case "AsyncOperationWrap":
                AsyncOperationWrap.Register(L);
                break;
            case "AudioClipWrap":
                AudioClipWrap.Register(L);
                break;
            case "AudioListenerWrap":
                AudioListenerWrap.Register(L);
                break;
            case "AudioSourceWrap":
                AudioSourceWrap.Register(L);
                break;
            case "BehaviourWrap":
                BehaviourWrap.Register(L);
                break;
            case "BlendWeightsWrap":
                BlendWeightsWrap.Register(L);
                break;
            case "BoxColliderWrap":
                BoxColliderWrap.Register(L);
                break;
            case "CameraClearFlagsWrap":
                CameraClearFlagsWrap.Register(L);
                break;
            case "CameraWrap":
                CameraWrap.Register(L);
                break;
            case "CanvasGroupWrap":
                CanvasGroupWrap.Register(L);
                break;
            case "CanvasWrap":
                CanvasWrap.Register(L);
                break;
            case "CapsuleColliderWrap":
                CapsuleColliderWrap.Register(L);
                break;
            case "CharacterControllerWrap":
                CharacterControllerWrap.Register(L);
                break;
            case "ColliderWrap":
                ColliderWrap.Register(L);
                break;
            case "CombineInstanceWrap":
                CombineInstanceWrap.Register(L);
                break;
            case "CommonUtilWrap":
                CommonUtilWrap.Register(L);
                break;
            case "ComponentWrap":
                ComponentWrap.Register(L);
                break;
            // Bind changes the name only by adding "Wrap". The caller must therefore use exactly
            // this underscore spelling, "CustomUIComponents_LabelPool"; any other separator or
            // spacing misses the case.
            case "CustomUIComponents_LabelPoolWrap":
                CustomUIComponents_LabelPoolWrap.Register(L);
                break;
            case "DateTimeUtilWrap":
                DateTimeUtilWrap.Register(L);
                break;
            case "DebuggerWrap":
                DebuggerWrap.Register(L);
                break;
            case "DelegateFactoryWrap":
                DelegateFactoryWrap.Register(L);
                break;
            case "DelegateWrap":
                DelegateWrap.Register(L);
                break;
            case "DemoTextBlockWrap":
                DemoTextBlockWrap.Register(L);
                break;
            // The seven DG_Tweening labels that start here are independent keys. Binding
            // "DG_Tweening_Tween" neither records nor registers "DG_Tweening_Tweener", because
            // Bind calls only the single matching Register. Each related name needs its own call.
            case "DG_Tweening_Core_ABSSequentiableWrap":
                DG_Tweening_Core_ABSSequentiableWrap.Register(L);
                break;
            case "DG_Tweening_DOTweenWrap":
                DG_Tweening_DOTweenWrap.Register(L);
                break;
            case "DG_Tweening_EaseWrap":
                DG_Tweening_EaseWrap.Register(L);
                break;
            case "DG_Tweening_RotateModeWrap":
                DG_Tweening_RotateModeWrap.Register(L);
                break;
            case "DG_Tweening_TweenerWrap":
                DG_Tweening_TweenerWrap.Register(L);
                break;
            case "DG_Tweening_TweenSettingsExtensionsWrap":
                DG_Tweening_TweenSettingsExtensionsWrap.Register(L);
                break;
            case "DG_Tweening_TweenWrap":
                DG_Tweening_TweenWrap.Register(L);
                break;
            case "DirectoryUtilWrap":
                DirectoryUtilWrap.Register(L);
                break;
            case "EnumWrap":
                EnumWrap.Register(L);
                break;
            case "EventTriggerListenerWrap":
                EventTriggerListenerWrap.Register(L);
                break;
            // The four FightLand labels share a prefix, but the prefix is part of the key. A bare
            // "Land" or "LandPos" matches no case, yet it is still stored in wrapList.
            case "FightLand_LandDataWrap":
                FightLand_LandDataWrap.Register(L);
                break;
            case "FightLand_LandPosWrap":
                FightLand_LandPosWrap.Register(L);
                break;
            case "FightLand_LandWrap":
                FightLand_LandWrap.Register(L);
                break;
            case "FightLand_WalkOnLandResultWrap":
                FightLand_WalkOnLandResultWrap.Register(L);
                break;
            case "FileUtilWrap":
                FileUtilWrap.Register(L);
                break;
            case "FontStyleWrap":
                FontStyleWrap.Register(L);
                break;
            case "FxEditorDataWrap":
                FxEditorDataWrap.Register(L);
                break;
            case "GameObjectEMWrap":
                GameObjectEMWrap.Register(L);
                break;
            case "GameObjectWrap":
                GameObjectWrap.Register(L);
                break;
            // The prefix is part of the key: "Game_TextEngine_TextBlock" reaches this case, a bare
            // "TextBlock" matches nothing, and "DemoTextBlock" is a different key that reaches its
            // own case.
            case "Game_TextEngine_TextBlockWrap":
                Game_TextEngine_TextBlockWrap.Register(L);
                break;
            // The fifteen Game_UI labels that start here each need their own Bind call. For
            // example, binding "Game_UI_KButton" does not record "Game_UI_KButtonState" or
            // "Game_UI_KButtonStateBunch".
            case "Game_UI_IStateChangeableWrap":
                Game_UI_IStateChangeableWrap.Register(L);
                break;
            case "Game_UI_KButtonStateBunchWrap":
                Game_UI_KButtonStateBunchWrap.Register(L);
                break;
            case "Game_UI_KButtonStateWrap":
                Game_UI_KButtonStateWrap.Register(L);
                break;
            case "Game_UI_KButtonWrap":
                Game_UI_KButtonWrap.Register(L);
                break;
            case "Game_UI_KComponentEventWrap":
                Game_UI_KComponentEventWrap.Register(L);
                break;
            case "Game_UI_KListWrap":
                Game_UI_KListWrap.Register(L);
                break;
            case "Game_UI_KProgressBarWrap":
                Game_UI_KProgressBarWrap.Register(L);
                break;
            case "Game_UI_KScrollbarWrap":
                Game_UI_KScrollbarWrap.Register(L);
                break;
            case "Game_UI_KScrollPageWrap":
                Game_UI_KScrollPageWrap.Register(L);
                break;
            case "Game_UI_KScrollViewWrap":
                Game_UI_KScrollViewWrap.Register(L);
                break;
            case "Game_UI_KToggleGroupWrap":
                Game_UI_KToggleGroupWrap.Register(L);
                break;
            case "Game_UI_KToggleWrap":
                Game_UI_KToggleWrap.Register(L);
                break;
            case "Game_UI_PageChangedEventWrap":
                Game_UI_PageChangedEventWrap.Register(L);
                break;
            case "Game_UI_StateChangeableWrap":
                Game_UI_StateChangeableWrap.Register(L);
                break;
            case "Game_UI_StateImageWrap":
                Game_UI_StateImageWrap.Register(L);
                break;
            case "HorizontalWrapModeWrap":
                HorizontalWrapModeWrap.Register(L);
                break;
            case "HrefClickEventWrap":
                HrefClickEventWrap.Register(L);
                break;
            case "HsvcUtilWrap":
                HsvcUtilWrap.Register(L);
                break;
            case "ICanvasRaycastFilterWrap":
                ICanvasRaycastFilterWrap.Register(L);
                break;
            case "IEnumeratorWrap":
                IEnumeratorWrap.Register(L);
                break;
            case "InputWrap":
                InputWrap.Register(L);
                break;
            case "ISerializationCallbackReceiverWrap":
                ISerializationCallbackReceiverWrap.Register(L);
                break;
            case "KeyCodeWrap":
                KeyCodeWrap.Register(L);
                break;
            case "LevelLoaderWrap":
                LevelLoaderWrap.Register(L);
                break;
            case "LightMapAssetWrap":
                LightMapAssetWrap.Register(L);
                break;
            case "LightmapDataWrap":
                LightmapDataWrap.Register(L);
                break;
            case "LightmapSettingsWrap":
                LightmapSettingsWrap.Register(L);
                break;
            case "LightTypeWrap":
                LightTypeWrap.Register(L);
                break;
            case "LightWrap":
                LightWrap.Register(L);
                break;
            // Bind treats "List_string" as a plain string, not a generic type name. Passing
            // "List<string>" builds "List<string>Wrap", which matches nothing, and that spelling
            // stays in wrapList.
            case "List_stringWrap":
                List_stringWrap.Register(L);
                break;
            case "LoginUtilWrap":
                LoginUtilWrap.Register(L);
                break;
            // "LuaEnumType" and "Enum" are unrelated keys here. Binding either one leaves the
            // other unrecorded.
            case "LuaEnumTypeWrap":
                LuaEnumTypeWrap.Register(L);
                break;
            case "LuaMonoBehaviourWrap":
                LuaMonoBehaviourWrap.Register(L);
                break;
            case "ManagerFactoryWrap":
                ManagerFactoryWrap.Register(L);
                break;
            case "MaterialExWrap":
                MaterialExWrap.Register(L);
                break;
            case "MaterialWrap":
                MaterialWrap.Register(L);
                break;
            case "MeshColliderWrap":
                MeshColliderWrap.Register(L);
                break;
            case "MeshFilterWrap":
                MeshFilterWrap.Register(L);
                break;
            case "MeshRendererWrap":
                MeshRendererWrap.Register(L);
                break;
            case "MeshWrap":
                MeshWrap.Register(L);
                break;
            case "MonoBehaviourWrap":
                MonoBehaviourWrap.Register(L);
                break;
            case "MotionTextWrap":
                MotionTextWrap.Register(L);
                break;
            case "NavMeshAgentWrap":
                NavMeshAgentWrap.Register(L);
                break;
            case "NavMeshPathWrap":
                NavMeshPathWrap.Register(L);
                break;
            case "NetworkManagerWrap":
                NetworkManagerWrap.Register(L);
                break;
            case "NetworkMessageWrap":
                NetworkMessageWrap.Register(L);
                break;
            case "NewFNSdkWrap":
                NewFNSdkWrap.Register(L);
                break;
            // "Object" and "System_Object" are two different keys with two different Register
            // calls. Binding one does not mark the other, so a caller who needs both must pass
            // both names.
            case "ObjectWrap":
                ObjectWrap.Register(L);
                break;
            case "ObstacleAvoidanceTypeWrap":
                ObstacleAvoidanceTypeWrap.Register(L);
                break;
            case "OpenUrlWrap":
                OpenUrlWrap.Register(L);
                break;
            case "OutputDebuggerWrap":
                OutputDebuggerWrap.Register(L);
                break;
            case "ParticleAnimatorWrap":
                ParticleAnimatorWrap.Register(L);
                break;
            case "ParticleEmitterWrap":
                ParticleEmitterWrap.Register(L);
                break;
            case "ParticleRendererWrap":
                ParticleRendererWrap.Register(L);
                break;
            case "ParticleSystemWrap":
                ParticleSystemWrap.Register(L);
                break;
            case "PhoneToolsWrap":
                PhoneToolsWrap.Register(L);
                break;
            case "PhysicsWrap":
                PhysicsWrap.Register(L);
                break;
            case "PlatformUtilWrap":
                PlatformUtilWrap.Register(L);
                break;
            case "PlayerPrefsWrap":
                PlayerPrefsWrap.Register(L);
                break;
            case "PlayModeWrap":
                PlayModeWrap.Register(L);
                break;
            case "PrintLogWrap":
                PrintLogWrap.Register(L);
                break;
            case "ProcessModelColliderWrap":
                ProcessModelColliderWrap.Register(L);
                break;
            case "QualitySettingsWrap":
                QualitySettingsWrap.Register(L);
                break;
            case "QueueModeWrap":
                QueueModeWrap.Register(L);
                break;
            case "RaycastHitWrap":
                RaycastHitWrap.Register(L);
                break;
            case "RayWrap":
                RayWrap.Register(L);
                break;
            case "RectTransformWrap":
                RectTransformWrap.Register(L);
                break;
            case "RectWrap":
                RectWrap.Register(L);
                break;
            case "RendererWrap":
                RendererWrap.Register(L);
                break;
            case "RenderModeWrap":
                RenderModeWrap.Register(L);
                break;
            case "RenderSettingsWrap":
                RenderSettingsWrap.Register(L);
                break;
            case "RenderTextureWrap":
                RenderTextureWrap.Register(L);
                break;
            case "ResourceManagerWrap":
                ResourceManagerWrap.Register(L);
                break;
            case "ResourcesWrap":
                ResourcesWrap.Register(L);
                break;
            case "RigidbodyWrap":
                RigidbodyWrap.Register(L);
                break;
            case "RtCameraWrap":
                RtCameraWrap.Register(L);
                break;
            case "RuntimeAnimatorControllerWrap":
                RuntimeAnimatorControllerWrap.Register(L);
                break;
            case "ScreenWrap":
                ScreenWrap.Register(L);
                break;
            case "SkinnedMeshRendererWrap":
                SkinnedMeshRendererWrap.Register(L);
                break;
            case "SleepTimeoutWrap":
                SleepTimeoutWrap.Register(L);
                break;
            case "SpaceWrap":
                SpaceWrap.Register(L);
                break;
            case "SpeechUtilWrap":
                SpeechUtilWrap.Register(L);
                break;
            case "SphereColliderWrap":
                SphereColliderWrap.Register(L);
                break;
            case "SpriteWrap":
                SpriteWrap.Register(L);
                break;
            case "StringHolderWrap":
                StringHolderWrap.Register(L);
                break;
            case "StringUtilWrap":
                StringUtilWrap.Register(L);
                break;
            // This label is lowercase, and matching is case-sensitive, so only "string" reaches
            // stringWrap.Register. Passing "String" records "String" as a separate entry that
            // registers nothing. Both spellings can then sit in wrapList, with only the lowercase
            // one ever having run Register.
            case "stringWrap":
                stringWrap.Register(L);
                break;
            case "SystemInfoWrap":
                SystemInfoWrap.Register(L);
                break;
            case "System_IO_SearchOptionWrap":
                System_IO_SearchOptionWrap.Register(L);
                break;
            // Reached only by the exact name "System_Object". A prior Bind of "Object" has no
            // effect on it, because the guard compares whole names.
            case "System_ObjectWrap":
                System_ObjectWrap.Register(L);
                break;
            case "TextAnchorWrap":
                TextAnchorWrap.Register(L);
                break;
            case "TextAssetWrap":
                TextAssetWrap.Register(L);
                break;
            case "TextPicWrap":
                TextPicWrap.Register(L);
                break;
            case "Texture2DWrap":
                Texture2DWrap.Register(L);
                break;
            case "TextureWrap":
                TextureWrap.Register(L);
                break;
            case "TimeWrap":
                TimeWrap.Register(L);
                break;
            case "TouchPhaseWrap":
                TouchPhaseWrap.Register(L);
                break;
            case "TouchWrap":
                TouchWrap.Register(L);
                break;
            case "TrackedReferenceWrap":
                TrackedReferenceWrap.Register(L);
                break;
            case "TransformWrap":
                TransformWrap.Register(L);
                break;
            case "TypeWrap":
                TypeWrap.Register(L);
                break;
            case "UGUIClickHandlerWrap":
                UGUIClickHandlerWrap.Register(L);
                break;
            case "UGUIDragHandlerWrap":
                UGUIDragHandlerWrap.Register(L);
                break;
            case "UGUIPointerHandlerWrap":
                UGUIPointerHandlerWrap.Register(L);
                break;
            case "UIViewportWrap":
                UIViewportWrap.Register(L);
                break;
            // A C# switch may not repeat a case label; duplicates fail to compile. So each of
            // these long UnityEngine_EventSystems names maps to exactly one Register. A new label
            // that copies an existing one must be merged, not added twice.
            case "UnityEngine_EventSystems_BaseEventDataWrap":
                UnityEngine_EventSystems_BaseEventDataWrap.Register(L);
                break;
            case "UnityEngine_EventSystems_EventSystemWrap":
                UnityEngine_EventSystems_EventSystemWrap.Register(L);
                break;
            case "UnityEngine_EventSystems_EventTriggerWrap":
                UnityEngine_EventSystems_EventTriggerWrap.Register(L);
                break;
            // The twenty-one EventSystems labels that start here are all separate keys. Binding
            // "UnityEngine_EventSystems_IDragHandler" does not record
            // "UnityEngine_EventSystems_IBeginDragHandler" or
            // "UnityEngine_EventSystems_IEndDragHandler".
            case "UnityEngine_EventSystems_IBeginDragHandlerWrap":
                UnityEngine_EventSystems_IBeginDragHandlerWrap.Register(L);
                break;
            case "UnityEngine_EventSystems_ICancelHandlerWrap":
                UnityEngine_EventSystems_ICancelHandlerWrap.Register(L);
                break;
            case "UnityEngine_EventSystems_IDeselectHandlerWrap":
                UnityEngine_EventSystems_IDeselectHandlerWrap.Register(L);
                break;
            case "UnityEngine_EventSystems_IDragHandlerWrap":
                UnityEngine_EventSystems_IDragHandlerWrap.Register(L);
                break;
            case "UnityEngine_EventSystems_IDropHandlerWrap":
                UnityEngine_EventSystems_IDropHandlerWrap.Register(L);
                break;
            case "UnityEngine_EventSystems_IEndDragHandlerWrap":
                UnityEngine_EventSystems_IEndDragHandlerWrap.Register(L);
                break;
            case "UnityEngine_EventSystems_IEventSystemHandlerWrap":
                UnityEngine_EventSystems_IEventSystemHandlerWrap.Register(L);
                break;
            case "UnityEngine_EventSystems_IInitializePotentialDragHandlerWrap":
                UnityEngine_EventSystems_IInitializePotentialDragHandlerWrap.Register(L);
                break;
            case "UnityEngine_EventSystems_IMoveHandlerWrap":
                UnityEngine_EventSystems_IMoveHandlerWrap.Register(L);
                break;
            case "UnityEngine_EventSystems_IPointerClickHandlerWrap":
                UnityEngine_EventSystems_IPointerClickHandlerWrap.Register(L);
                break;
            case "UnityEngine_EventSystems_IPointerDownHandlerWrap":
                UnityEngine_EventSystems_IPointerDownHandlerWrap.Register(L);
                break;
            case "UnityEngine_EventSystems_IPointerEnterHandlerWrap":
                UnityEngine_EventSystems_IPointerEnterHandlerWrap.Register(L);
                break;
            case "UnityEngine_EventSystems_IPointerExitHandlerWrap":
                UnityEngine_EventSystems_IPointerExitHandlerWrap.Register(L);
                break;
            case "UnityEngine_EventSystems_IPointerUpHandlerWrap":
                UnityEngine_EventSystems_IPointerUpHandlerWrap.Register(L);
                break;
            case "UnityEngine_EventSystems_IScrollHandlerWrap":
                UnityEngine_EventSystems_IScrollHandlerWrap.Register(L);
                break;
            case "UnityEngine_EventSystems_ISelectHandlerWrap":
                UnityEngine_EventSystems_ISelectHandlerWrap.Register(L);
                break;
            case "UnityEngine_EventSystems_ISubmitHandlerWrap":
                UnityEngine_EventSystems_ISubmitHandlerWrap.Register(L);
                break;
            case "UnityEngine_EventSystems_IUpdateSelectedHandlerWrap":
                UnityEngine_EventSystems_IUpdateSelectedHandlerWrap.Register(L);
                break;
            case "UnityEngine_EventSystems_PointerEventDataWrap":
                UnityEngine_EventSystems_PointerEventDataWrap.Register(L);
                break;
            case "UnityEngine_EventSystems_UIBehaviourWrap":
                UnityEngine_EventSystems_UIBehaviourWrap.Register(L);
                break;
            case "UnityEngine_Events_UnityEventBaseWrap":
                UnityEngine_Events_UnityEventBaseWrap.Register(L);
                break;
            // "UnityEngine_Events_UnityEvent" is a different key from the shorter
            // "UnityEvent_bool", "UnityEvent_float", "UnityEvent_string" and "UnityEvent_Vector2"
            // labels further down. Binding one never marks the others.
            case "UnityEngine_Events_UnityEventWrap":
                UnityEngine_Events_UnityEventWrap.Register(L);
                break;
            case "UnityEngine_UI_ButtonWrap":
                UnityEngine_UI_ButtonWrap.Register(L);
                break;
            // Binding "UnityEngine_UI_Button" does not bind
            // "UnityEngine_UI_Button_ButtonClickedEvent". The longer name is its own key and needs
            // its own Bind call. The same holds for the InputField, Scrollbar, ScrollRect and
            // Toggle event labels.
            case "UnityEngine_UI_Button_ButtonClickedEventWrap":
                UnityEngine_UI_Button_ButtonClickedEventWrap.Register(L);
                break;
            case "UnityEngine_UI_CanvasScalerWrap":
                UnityEngine_UI_CanvasScalerWrap.Register(L);
                break;
            case "UnityEngine_UI_FontDataWrap":
                UnityEngine_UI_FontDataWrap.Register(L);
                break;
            case "UnityEngine_UI_GraphicRaycasterWrap":
                UnityEngine_UI_GraphicRaycasterWrap.Register(L);
                break;
            case "UnityEngine_UI_GraphicWrap":
                UnityEngine_UI_GraphicWrap.Register(L);
                break;
            case "UnityEngine_UI_GridLayoutGroupWrap":
                UnityEngine_UI_GridLayoutGroupWrap.Register(L);
                break;
            case "UnityEngine_UI_ICanvasElementWrap":
                UnityEngine_UI_ICanvasElementWrap.Register(L);
                break;
            case "UnityEngine_UI_ImageWrap":
                UnityEngine_UI_ImageWrap.Register(L);
                break;
            case "UnityEngine_UI_IMaskableWrap":
                UnityEngine_UI_IMaskableWrap.Register(L);
                break;
            case "UnityEngine_UI_InputFieldWrap":
                UnityEngine_UI_InputFieldWrap.Register(L);
                break;
            case "UnityEngine_UI_InputField_SubmitEventWrap":
                UnityEngine_UI_InputField_SubmitEventWrap.Register(L);
                break;
            case "UnityEngine_UI_MaskableGraphicWrap":
                UnityEngine_UI_MaskableGraphicWrap.Register(L);
                break;
            case "UnityEngine_UI_RawImageWrap":
                UnityEngine_UI_RawImageWrap.Register(L);
                break;
            case "UnityEngine_UI_ScrollbarWrap":
                UnityEngine_UI_ScrollbarWrap.Register(L);
                break;
            case "UnityEngine_UI_Scrollbar_ScrollEventWrap":
                UnityEngine_UI_Scrollbar_ScrollEventWrap.Register(L);
                break;
            case "UnityEngine_UI_ScrollRectWrap":
                UnityEngine_UI_ScrollRectWrap.Register(L);
                break;
            case "UnityEngine_UI_ScrollRect_ScrollRectEventWrap":
                UnityEngine_UI_ScrollRect_ScrollRectEventWrap.Register(L);
                break;
            case "UnityEngine_UI_SelectableWrap":
                UnityEngine_UI_SelectableWrap.Register(L);
                break;
            case "UnityEngine_UI_TextWrap":
                UnityEngine_UI_TextWrap.Register(L);
                break;
            case "UnityEngine_UI_ToggleGroupWrap":
                UnityEngine_UI_ToggleGroupWrap.Register(L);
                break;
            case "UnityEngine_UI_ToggleWrap":
                UnityEngine_UI_ToggleWrap.Register(L);
                break;
            case "UnityEngine_UI_Toggle_ToggleEventWrap":
                UnityEngine_UI_Toggle_ToggleEventWrap.Register(L);
                break;
            // The four UnityEvent_ labels that start here all need an exact match.
            // "UnityEvent_Vector2" reaches its case, while "UnityEvent_vector2" matches nothing
            // but is still recorded.
            case "UnityEvent_boolWrap":
                UnityEvent_boolWrap.Register(L);
                break;
            case "UnityEvent_floatWrap":
                UnityEvent_floatWrap.Register(L);
                break;
            case "UnityEvent_stringWrap":
                UnityEvent_stringWrap.Register(L);
                break;
            case "UnityEvent_Vector2Wrap":
                UnityEvent_Vector2Wrap.Register(L);
                break;
            case "UtilWrap":
                UtilWrap.Register(L);
                break;
            // The three WWW labels are matched whole. "WWW", "WWWForm" and "WWWLoader" are three
            // separate keys, and each needs its own call.
            case "WWWFormWrap":
                WWWFormWrap.Register(L);
                break;
            case "WWWLoaderWrap":
                WWWLoaderWrap.Register(L);
                break;
            // This is the last label. The switch then ends with no default, so Bind returns
            // normally for any unmatched name, which stays in wrapList. Removing a case makes
            // later calls with that name silent no-ops rather than errors, and nothing here
            // reports the miss.
            case "WWWWrap":
                WWWWrap.Register(L);
                break;
        }
    }
}
