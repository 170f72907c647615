/*
 * Splits an action into a setup stage and a test stage. Inputs from GetIntialInputs are asked for
 * until SetupSpecific has run, then those from GetInputs until the test is taken. The first
 * successful TakeTest only performs setup, and running the test needs a further TakeTest call.
 */
using RPGHelper.Actors;
using System.Collections.Generic;

namespace RPGHelper.Actions {
    abstract class IntialSetupActionBase:ActionBase{
        protected bool testEstablished;

        public IntialSetupActionBase(string discription, IActor actor) : base(discription, actor) {
            testEstablished = false;
        }
        protected override List<IInput> GetCurrnetInputs() {
            if (!testEstablished) {
                return GetIntialInputs();
            }
            if (!testTaken) {
                return GetInputs();
            }
            return new List<IInput>();
        }

        protected override void AttemptTest() {
            if (!testEstablished) {
                if (CheckIntialInputs(submittedInputs)) {
                    // The flag is set before SetupSpecific runs, so it is already true even if
                    // that call throws.
                    testEstablished = true;
                    SetupSpecific();
                } else {
                    return;
                }
            } else {
                CheckInputsAndRun();
            }
        }
        protected abstract void SetupSpecific();

        public abstract List<IInput> GetIntialInputs();

        public bool CheckIntialInputs(List<IInput> inputs) {
            return CheckInputs(inputs, GetIntialInputs());
        }
    }
}
