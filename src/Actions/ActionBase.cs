/*
 * Base for a game action that collects named inputs, runs its test once all required names are
 * present, and records the effects that result. Callers read ActionInputs to learn what to ask
 * for, pass the answers to SubmitTestInputs, then call TakeTest. TakeTest checks the submitted
 * names against GetInputs and only then hands every submitted input to the subclass's RunTest.
 * Subclasses set testTaken when finished, which empties ActionInputs and makes Completed true.
 * Effects are stored both on the action and on the actor's game, and combat criticals queue
 * follow-up actions on that game.
 */
using RPGHelper.Actions.Effects;
using RPGHelper.Actors;
using RPGHelper.Tests;
using RPGHelper.Weps;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RPGHelper.Actions {
    abstract class ActionBase {

        protected IActor actor;
        private Guid guid;
        protected List<IEffect> effects;
        protected bool testTaken;
        /// <summary>
        /// Accumulates across submissions, keyed by each entry's Name, so RunTest receives
        /// everything submitted so far and not just the latest batch.
        /// </summary>
        protected List<IInput> submittedInputs;

        public ActionBase(string discription, IActor actor) {
            this.guid = Guid.NewGuid();
            this.Description = discription;
            this.actor = actor;
            this.testTaken = false;
            effects = new List<IEffect>();
            submittedInputs = new List<IInput>();
        }

        public Guid ID => guid;

        public List<IEffect> Effects => effects;
        public string Description { get; set; }

        public List<IInput> ActionInputs => GetCurrnetInputs();

        /// <summary>
        /// Returns the required inputs until the test is taken, then an empty list, so a finished
        /// action asks for nothing more.
        /// </summary>
        protected virtual List<IInput> GetCurrnetInputs() {
            if (!testTaken) {
                return GetInputs();
            }
            return new List<IInput>();
        }

        /// <summary>
        /// Replaces by name: any stored input that shares a name with a new one is dropped before
        /// the new ones are appended, so resubmitting "Test Roll" overrides the earlier value.
        /// Names repeated inside one batch are all kept, and GetInput then returns the first of
        /// them.
        /// </summary>
        public void SubmitTestInputs(List<IInput> actionInputs) {
            this.submittedInputs.RemoveAll((i) => actionInputs.Any(ai => ai.Name == i.Name));
            this.submittedInputs.AddRange(actionInputs);
        }

        protected virtual void AttemptTest() {
            CheckInputsAndRun();
        }
        public virtual void TakeTest() {
            AttemptTest();
        }

        /// <summary>
        /// When a required name is absent, nothing runs and nothing is reported; the caller can
        /// submit more inputs and call TakeTest again.
        /// </summary>
        protected void CheckInputsAndRun() {
            if (CheckInputs(this.submittedInputs)) {
                RunTest(this.submittedInputs);
            }
        }

        

        private bool CheckInputs(List<IInput> inputs) {
            return CheckInputs(inputs, GetInputs());
        }

        //if any required inputs are missing, allSubmitted is false;
        protected static bool CheckInputs(List<IInput> inputs, List<IInput> expected) {
            // Only names are compared, not values, and an empty expected list always passes.
            bool allSubmitted = true;
            foreach (IInput i in expected) {
                if (!inputs.Any(i0 => i0.Name == i.Name)) {
                    allSubmitted = false;
                }
            }
            return allSubmitted;
        }

        protected abstract void RunTest(
            List<IInput> actionInputs);

        public abstract List<IInput> GetInputs();

        /// <summary>
        /// First throws InvalidOperationException when no input has the name; the RunTest overrides
        /// depend on their catch blocks to absorb this case.
        /// </summary>
        public static object GetInput(List<IInput> inputs, string Name) {
            return inputs.First(i => i.Name == Name).InputValue;
        }

        public bool Completed => testTaken;

        /// <summary>
        /// The effect goes into this action's list and into the actor's game, so the game sees
        /// every effect the action produces.
        /// </summary>
        protected void AddEffect(IEffect effect) {
            this.effects.Add(effect);
            actor.Game.Effects.Add(effect);
        }

        protected void CheckForCrits(RPGHelper.Tests.ITest test) {
            CheckforCrit(test.Crits, actor);
        }

        protected void CheckforCrit(CriticalType type, IActor actor) {
            if (type != CriticalType.None) {
                AddEffect(new CriticalEffect(type, actor));
            }
        }

        /// <summary>
        /// Turns a combat roll's critical type into follow-up actions. A decimal critical counts
        /// only for weapons with the Impale quality, and a 9 fail counts only for Dangerous ones;
        /// double evens or odds always count. For example, an even critical success queues an
        /// InflictCriticalAction against the defender, described as "&lt;actor&gt; scores a
        /// critical success, by rolling double evens." A fumble queues a SufferOopsAction for the
        /// given actor. Any other type does nothing, and the CriticalEffect is added through
        /// AddEffect, which looks up the game through this action's own actor.
        /// </summary>
        protected void CheckforCombatCrit(CriticalType type, IActor actor, IWep wep, IActor defender) {
            bool AttackCrit = false;
            bool FumbleCrit = false;
            string crit = string.Empty;
            switch (type) {
                case CriticalType.DecimalCriticalSuccess:
                    if (wep.WepQualitys.Impale) {
                        AttackCrit = true;
                        crit += "success, Impaling weps crit on decimals";
                    }
                    break;
                case CriticalType.EvenCritcalSuccess:
                    crit += "success, by rolling double evens.";
                    AttackCrit = true;
                    break;
                case CriticalType.EvenCriticalFail:
                    crit += "fail, by rolling double evens.";
                    FumbleCrit = true;                        
                    break;
                case CriticalType.OddCritcalSuccess:
                    crit += "Success, by rolling double odds.";
                    AttackCrit = true;                        
                    break;
                case CriticalType.OddCriticalFail:
                    crit += "Fail, by rolling double odds.";
                    FumbleCrit = true;                        
                    break;
                case CriticalType.CriticalNineFail:
                    if (wep.WepQualitys.Dangerous) {
                        crit += "Fail, by a 9.";
                        FumbleCrit = true;                            
                    }
                    break;
                default:
                    break;
            }

            if (AttackCrit) {
                actor.Game.Actions.Add(new InflictCriticalAction(actor, defender, actor.Name + " scores a critical " + crit, type));
                AddEffect(new CriticalEffect(type, actor));
            }
            if (FumbleCrit) {
                actor.Game.Actions.Add(new SufferOopsAction(actor, actor.Name + " fumbles against " + defender.Name));
                AddEffect(new CriticalEffect(type, actor));
            }
            
        }

        
    }
}
