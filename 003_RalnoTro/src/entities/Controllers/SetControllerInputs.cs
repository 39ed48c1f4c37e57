using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Otter;



namespace RalnoTro.entities.Controllers
{
    /// <summary>
    /// Binds each session's controller buttons from the binding names in its saved data, falling
    /// back on the defaults in Controllers. The constructor holds no state and has no effect.
    /// </summary>
    class SetControllerInputs
    {
        public SetControllerInputs()
        {
        }

        /// <summary>
        /// Binds every P1 and PP button. Missing names are stored from the defaults first, so
        /// afterwards both sessions' data hold every binding.
        /// </summary>
        public static void SetController(Session player, Session pausePerson)
        {
            BindSession(player, Controllers.PlayerOneKeys, "P1JoystickNumber");
            BindSession(pausePerson, Controllers.PausePersonKeys, "PPJoystickNumber");
        }

        public static void BindSession(Session session, Dictionary<string, string> defaults, string joystickKey)
        {
            // The joystick number is text holding a number, not a binding name.
            int joystick = int.Parse(session.Data.GetStringOrDefault(joystickKey, defaults[joystickKey]));

            // A button name can be added only once, so a rebind starts from an empty controller.
            session.Controller.Clear();
            foreach (var binding in defaults)
            {
                string inputName = session.Data.GetStringOrDefault(binding.Key, binding.Value);
                if (binding.Key == joystickKey)
                    continue;

                session.Controller.AddButton(binding.Key);
                BindButton(session.Controller.Button(binding.Key), binding.Key, inputName, joystick);
            }
        }

        /// <summary>
        /// The number from TranslateInputKeysForInts only means something together with the device,
        /// so the device is read from the name's prefix. A name it does not know binds nothing.
        /// </summary>
        public static void BindButton(Button button, string buttonName, string inputName, int joystick)
        {
            int code = Controllers.TranslateInputKeysForInts(inputName);
            if (code < 0)
                return;

            if (inputName.StartsWith("MouseButton."))
                button.AddMouseButton((MouseButton)code);
            else if (inputName.StartsWith("Key."))
                button.AddKey((Key)code);
            else if (inputName.StartsWith("JoyButton"))
                button.AddJoyButton(code, joystick);
            else if (inputName.StartsWith("JoyAxis"))
            {
                // An axis name has no direction: Up and Left buttons take the axis pushed negative,
                // all others positive. AxisButton holds a plus and a minus entry per axis, in axis
                // order from XPlus, for the 8 axes a joystick has.
                int axis = code - 100;
                if (axis >= 8)
                    return;
                bool isNegative = buttonName.EndsWith("Up") || buttonName.EndsWith("Left");
                button.AddAxisButton(AxisButton.XPlus + axis * 2 + (isNegative ? 1 : 0), joystick);
            }
        }
    }
}
