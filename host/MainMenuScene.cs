/*
 * Builds the main menu scene in code: camera, sounds, a menu manager, and a canvas with
 * background, title, start and music buttons, a save-slot group, back and slots buttons, a quit
 * popup and a loading screen. The slot group is built before the back and slots buttons because
 * their click actions need its SlotGroupController instance.
 */
using MainMenu;
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
    public static class MainMenuScene
    {
        public static void Build()
        {
            Common.Camera();
            Common.Sounds();
            Wire.Add<MainMenuManager>(Wire.Obj("MainMenuManager", (Transform)null));

            GameObject canvas = Wire.Obj("Canvas", (Transform)null, typeof(Canvas));
            CanvasController canvasController = Wire.Add<CanvasController>(canvas);
            Wire.Image(canvas, "Background");
            Wire.Text(canvas, "Title", "TOWER DEFENSE");

            GameObject start = Wire.Button(canvas, "StartButton", null);
            StartButtonController startButton = Wire.Add<StartButtonController>(start);
            // The label Text under the button is handed to the start controller.
            startButton.text = Wire.Text(start, "Text", "START");

            GameObject music = Wire.Button(canvas, "MusicButton", null);
            Wire.Add<MusicButtonController>(music);
            // Two child images under the music button are given to its controller as the on and
            // off states.
            Wire.Set(music.GetComponent<MusicButtonController>(), "imageMusicOn", Wire.Image(music, "MusicOn").gameObject);
            Wire.Set(music.GetComponent<MusicButtonController>(), "imageMusicOff", Wire.Image(music, "MusicOff").gameObject);

            SlotGroupController slotGroup = Slots(canvas);

            GameObject back = Wire.Button(canvas, "BackToStartButton", "BACK");
            Wire.Add<BackToStartButtonController>(back);
            Wire.Add<AnimationController>(back);
            // Clicking back closes the slot group; the slots button below opens it and shows this
            // back button.
            Wire.OnClick(back, slotGroup, "Close");

            GameObject slots = Wire.Button(canvas, "SlotsButton", "SAVE SLOTS");
            Wire.OnClick(slots, slotGroup, "Open");
            Wire.OnClick(slots, back.GetComponent<BackToStartButtonController>(), "Show");

            // The quit popup is built under the canvas and its controller stored on the canvas
            // controller.
            canvasController.quitGamePopupController = Common.QuitPopup<QuitGamePopupController>(canvas, false);

            Common.LoadingScreen(canvas, false);
        }

        /// <summary>
        /// Builds the slot group with a single slot, which has a normal view with name, messages, a
        /// choose button with active and inactive images, a star count and a delete button, plus a
        /// delete confirmation view.
        /// </summary>
        private static SlotGroupController Slots(GameObject canvas)
        {
            GameObject group = Wire.Obj("SlotGroup", canvas);
            SlotGroupController slotGroup = Wire.Add<SlotGroupController>(group);
            GameObject slot = Wire.Obj("Slot", group);
            SlotController controller = Wire.Add<SlotController>(slot);
            slotGroup.slotController = controller;

            GameObject normal = Wire.Obj("GroupNormal", slot);
            Wire.Set(controller, "groupNomal", normal);
            Wire.Set(controller, "slotName", Wire.Text(normal, "SlotName"));
            Wire.Set(controller, "slotMessageTop", Wire.Text(normal, "MessageTop"));
            Wire.Set(controller, "slotMessageBottom", Wire.Text(normal, "MessageBottom"));
            GameObject choose = Wire.Button(normal, "ChooseButton", null, controller, "OnClickButtonChoose");
            Wire.Set(controller, "chooseImageActive", Wire.Image(choose, "ChooseActive"));
            Wire.Set(controller, "chooseImageDeactive", Wire.Image(choose, "ChooseDeactive"));
            GameObject stars = Wire.Obj("StarGroup", normal);
            Wire.Image(stars, "StarIcon");
            Wire.Set(controller, "starGroup", stars);
            Wire.Set(controller, "slotStarsCount", Wire.Text(stars, "StarsCount"));
            Wire.Set(controller, "deleteButton", Wire.Button(normal, "DeleteButton", "DELETE", controller, "DeleteSlot").GetComponent<Button>());

            GameObject delete = Wire.Obj("GroupDelete", slot);
            Wire.Set(controller, "groupDelete", delete);
            Wire.Text(delete, "Question", "Delete this slot?");
            Wire.Button(delete, "YesButton", "YES", controller, "YesDeleteSlot");
            Wire.Button(delete, "NoButton", "NO", controller, "NoDeleteSlot");
            // The confirmation view starts hidden, so the slot first shows its normal view;
            // YesDeleteSlot and NoDeleteSlot are the click targets inside it.
            delete.SetActive(false);
            return slotGroup;
        }
    }
}
