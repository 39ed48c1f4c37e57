using System;
using Otter;
using RalnoTro.entities;
using RalnoTro.entities.Controllers;
using RalnoTro.Utility;

namespace RalnoTro.ui.PauseMenu
{
    /// <summary>
    /// The menu cursor over the rows of the control options panel. PPUp and PPDown move it; PPFire,
    /// PPJump or PPStart choose a row. A binding row waits for the next key or button, saves it and
    /// rebinds; "Set P1 to Defaults" restores the default bindings; "Go Back" closes the menu.
    /// </summary>
    public class PauseMenuBubble : Entity
    {
        /// <summary>
        /// True while the P1Escape binding waits for its new key, so that escape does not close
        /// the menu.
        /// </summary>
        public static bool IsChangingEscape;

        private Spritemap<string> _spriteMap;
        // Screen rows of the options panel and the binding each one changes; the last two are
        // "Set P1 to Defaults" and "Go Back".
        private readonly int[] rowY = { 170, 190, 210, 230, 250, 270, 290, 310, 350, 370 };
        private readonly string[] rowBinding = { "P1Up", "P1Down", "P1Left", "P1Right", "P1Jump", "P1Fire", "P1Start", "P1Escape" };
        private readonly string[] joyButtonNames =
        {
            "JoyButtonA", "JoyButtonB", "JoyButtonX", "JoyButtonY", "JoyButtonLB", "JoyButtonRB", "JoyButtonBack", "JoyButtonStart",
            "JoyButtonLSC", "JoyButtonRSC", "JoyButton10", "JoyButton11", "JoyButton12", "JoyButton13", "JoyButton14", "JoyButton15"
        };
        private int row = 0;
        /// <summary>
        /// The binding waiting for a new key, or null.
        /// </summary>
        private string capturing;

        public PauseMenuBubble() : base(0f, 0f)
        {
            SetHitbox(16, 16, (int)Global.Type.MENUBUBBLE);
            _spriteMap = new Spritemap<string>("assets/gfx/ui/menububble.png", 16, 16);
            _spriteMap.Add("main", new int[] { 0 });
            _spriteMap.Play("main");
            Graphic = _spriteMap;
            Layer = -11;
            Group = 100;
        }

        public override void Update()
        {
            base.Update();
            X = Scene.CameraX + 10;
            Y = Scene.CameraY + rowY[row];

            var controller = Global.PausePersonSession.Controller;

            if (capturing != null)
            {
                Capture(controller);
                return;
            }

            if (controller.Button("PPUp").Pressed)
            {
                row = (row + rowY.Length - 1) % rowY.Length;
                SoundManager.PlayRequestedSound("_tone");
            }
            if (controller.Button("PPDown").Pressed)
            {
                row = (row + 1) % rowY.Length;
                SoundManager.PlayRequestedSound("_tone");
            }

            if (controller.Button("PPFire").Pressed || controller.Button("PPJump").Pressed || controller.Button("PPStart").Pressed)
                Select();
        }

        public void Select()
        {
            SoundManager.PlayRequestedSound("_blip");
            if (row < rowBinding.Length)
            {
                capturing = rowBinding[row];
                IsChangingEscape = capturing == "P1Escape";
                Scene.Add(new PressKeyMessage(1, capturing));
            }
            else if (row == rowBinding.Length)
                SetDefaults();
            else
                GoBack();
        }

        /// <summary>
        /// Takes the first key, mouse button, joystick button or axis pressed this frame. Escape
        /// cancels instead, unless escape itself is being changed.
        /// </summary>
        public void Capture(Controller controller)
        {
            if (!IsChangingEscape && controller.Button("PPEscape").Pressed)
            {
                capturing = null;
                return;
            }

            string inputName = PressedInputName();
            if (inputName == null)
                return;

            Global.PlayerSession.Data.SetData(capturing, inputName);
            Global.PlayerSession.Data.Export("");
            SetControllerInputs.SetController(Global.PlayerSession, Global.PausePersonSession);

            capturing = null;
            IsChangingEscape = false;
            PressKeyMessage.IsDestroy = true;
            RefreshOptions();
        }

        /// <summary>
        /// The name, as Controllers.TranslateInputKeysForInts reads it, of an input pressed this
        /// frame, or null.
        /// </summary>
        public string PressedInputName()
        {
            var input = Input.Instance;
            foreach (var name in Enum.GetNames(typeof(Key)))
            {
                int code = Controllers.TranslateInputKeysForInts("Key." + name);
                // Only names the translation knows; "Key.Any" would match every key.
                if (code >= 0 && code != 1000 && input.KeyPressed((Key)code))
                    return "Key." + name;
            }
            foreach (var name in Enum.GetNames(typeof(MouseButton)))
            {
                int code = Controllers.TranslateInputKeysForInts("MouseButton." + name);
                if (code >= 0 && input.MouseButtonPressed((MouseButton)code))
                    return "MouseButton." + name;
            }

            int joystick = int.Parse(Global.PlayerSession.Data.GetStringOrDefault("P1JoystickNumber", "0"));
            for (int b = 0; b < joyButtonNames.Length; b++)
            {
                if (input.ButtonPressed(b, joystick))
                    return joyButtonNames[b];
            }
            // An axis counts on the frame it is first pushed past the threshold, either way.
            for (int axis = 0; axis < 8; axis++)
            {
                if (input.ButtonPressed(AxisButton.XPlus + axis * 2, joystick)
                    || input.ButtonPressed(AxisButton.XMinus + axis * 2, joystick))
                    return "JoyAxis" + axis;
            }
            return null;
        }

        public void SetDefaults()
        {
            foreach (var binding in Controllers.PlayerOneKeys)
                Global.PlayerSession.Data.SetData(binding.Key, binding.Value);
            Global.PlayerSession.Data.Export("");
            SetControllerInputs.SetController(Global.PlayerSession, Global.PausePersonSession);
            RefreshOptions();
        }

        public void GoBack()
        {
            PauseMenuControlOptions.IsDestroy = true;
            foreach (var pausePerson in Scene.GetEntities<PausePerson>())
                pausePerson.Resume();
        }

        /// <summary>
        /// The panel writes its text once, so it is replaced to show the new bindings.
        /// </summary>
        public void RefreshOptions()
        {
            PauseMenuControlOptions.IsDestroy = true;
            Scene.Add(new PauseMenuControlOptions(0, 0));
        }
    }
}
