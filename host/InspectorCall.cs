/*
 * Calls a method by name on a chosen Unity object when clicked, passing an optional string or
 * object argument. With a uGUI Button on the same object, Awake hooks Fire into the button's
 * onClick; otherwise the OnClick method runs Fire. Fire picks the method by reflection, converts
 * the argument and invokes it.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
    public class InspectorCall : MonoBehaviour
    {
        public UnityEngine.Object target;
        public string method;
        public string argument;
        public UnityEngine.Object objectArgument;
        public bool onClick;

        private void Awake()
        {
            // A uGUI button carries the call in its onClick list; a copy made by Instantiate gets the
            // copied entry, which is re-pointed at the copy.
            Button button = GetComponent<Button>();
            if (button != null && onClick)
            {
                button.onClick.RemoveListener(Fire);
                button.onClick.AddListener(Fire);
            }
        }

        private void OnClick()
        {
            // With a Button, Awake's listener already calls Fire, so skipping here avoids a second
            // call per click.
            if (onClick && GetComponent<Button>() == null)
            {
                Fire();
            }
        }

        public void Fire()
        {
            if (target == null)
            {
                return;
            }
            MethodInfo found = null;
            foreach (MethodInfo m in target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (m.Name != method)
                {
                    continue;
                }
                int count = m.GetParameters().Length;
                // No argument of either kind asks for a zero-parameter method; any argument asks
                // for a one-parameter one.
                bool wanted = (string.IsNullOrEmpty(argument) && objectArgument == null) ? count == 0 : count == 1;
                // Among matches, a method declared in a more derived class replaces one from its
                // base; two matches from the same class keep whichever GetMethods listed first.
                if (wanted && (found == null || m.DeclaringType.IsSubclassOf(found.DeclaringType)))
                {
                    found = m;
                }
            }
            if (found == null)
            {
                Debug.LogError("InspectorCall: " + target.GetType().Name + " has no method " + method);
                return;
            }
            object[] args = null;
            ParameterInfo[] parameters = found.GetParameters();
            if (parameters.Length == 1)
            {
                Type type = parameters[0].ParameterType;
                if (objectArgument != null)
                {
                    args = new object[] { objectArgument };
                }
                else if (type.IsEnum)
                {
                    args = new object[] { Enum.Parse(type, argument) };
                }
                else
                {
                    // InvariantCulture makes "0.5" become 0.5f for a float parameter whatever the
                    // device locale.
                    args = new object[] { Convert.ChangeType(argument, type, System.Globalization.CultureInfo.InvariantCulture) };
                }
            }
            // DoNotWrapExceptions lets the method's own exception surface instead of a
            // TargetInvocationException.
            found.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}
