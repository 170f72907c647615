/*
 * Resolves one melee exchange between the actor and a chosen opponent. Setup asks only for the
 * opponent and appends their name to the description. The test stage then asks for each side's
 * advantage, skill, roll, weapon and difficulty modifiers. RunTest lets the attacker's weapon
 * adjust both advantages, builds a Melee contest and records either a hit or a failure. It then
 * checks each side's critical, swapping the roles for the defender.
 */
using RPGHelper.Actions.Effects;
using RPGHelper.Actors;
using RPGHelper.Stats;
using RPGHelper.Tests;
using RPGHelper.Tests.DifficultyModifiers;
using RPGHelper.Weps;
using System;
using System.Collections.Generic;

namespace RPGHelper.Actions {
    class MeleeAction : IntialSetupActionBase, IAction {
        IActor opponenet;
        public MeleeAction(string discription, IActor actor) : base(discription, actor) {
            // With description "Charge" and actor "Bob" this gives "Melee:Charge Bob attacks", and
            // setup later appends " Orc" for an opponent named Orc.
            this.Description = "Melee:" + discription + " " + actor.Name + " attacks";
        }

        protected override void SetupSpecific() {
            // If no actor was chosen this is null and the next line throws, since SetupSpecific
            // has no catch.
            this.opponenet = GetInput(submittedInputs, "Opponenet") as IActor;
            this.Description = this.Description + " " + opponenet.Name;
        }

        protected override void RunTest(List<IInput> actionInputs) {
            try {
                Number attackerSkill = (GetInput(actionInputs, "Attackers Skill") as IStat).Value;
                Roll attackerRoll = GetInput(actionInputs, "Attackers Roll") as Roll;

                Number defenderSkill = (GetInput(actionInputs, "Defenders Skill") as IStat).Value;
                Roll defenderRoll = GetInput(actionInputs, "Defenders Roll") as Roll;

                // Advantage values are unboxed directly, so they must be stored as int.
                int attackerAdvantage = (int)GetInput(actionInputs, "Attackers advantage");
                int defenderAdvantage = (int)GetInput(actionInputs, "Defenders advantage");

                IWep attackerWep = GetInput(actionInputs, "Attackers Wep") as IWep;
                IWep defenderWep = GetInput(actionInputs, "Defenders Wep") as IWep;

                string newDescription = this.Description;
                // Both adjustments go through the attacker's weapon, with the defender's weapon as
                // the argument, and each may extend the description.
                attackerAdvantage = attackerWep.ModifyAttack(attackerAdvantage, defenderWep, ref newDescription);                
                defenderAdvantage = attackerWep.ModifyDefence(defenderAdvantage, defenderWep, ref newDescription);

                DifficultyTable attackerTestDifficulty = TestDifficulty.ModifierToTestDifficulty(ModifierTables.CalulateModifiers(
                    GetInput(actionInputs, "Test Difficulty") as List<DifficultyTable>));
                DifficultyTable defenderTestDifficulty = TestDifficulty.ModifierToTestDifficulty(ModifierTables.CalulateModifiers(
                    GetInput(actionInputs, " Defence Test Difficulty") as List<DifficultyTable>));
                // The extended description is kept only after every input has been read and both
                // difficulties have been built.
                this.Description = newDescription;
                Melee melee = new Melee(attackerSkill, attackerRoll, defenderSkill, defenderRoll,
                    attackerAdvantage, defenderAdvantage,attackerTestDifficulty,defenderTestDifficulty);
                // The action is marked done before any effect is added, so an exception after this
                // point still leaves it complete.
                testTaken = true;

                if (melee.Success) {
                    AddEffect(new HitSuccess(actor, opponenet, melee.SuccessLevels,
                        attackerWep,attackerRoll,defenderWep));

                } else {
                    AddEffect(new MeleeFailure(actor, opponenet, melee.SuccessLevels));
                }
                CheckforCombatCrit(melee.AttackerCrit,actor,attackerWep,opponenet);
                // With the roles swapped, a defender critical queues an InflictCriticalAction
                // against the actor, and a defender fumble queues a SufferOopsAction for the
                // opponent.
                CheckforCombatCrit(melee.DefenderCrit,opponenet,defenderWep,actor);
            } catch (Exception) {

                
            }
        }

        public override List<IInput> GetIntialInputs() {
            return new List<IInput>() { Inputs.Opponent(this.actor) };
        }
        /// <summary>
        /// Reads the opponent set during setup; ActionInputs only calls this after setup, and an
        /// earlier call would pass a null actor to the factories.
        /// </summary>
        public override List<IInput> GetInputs() {
            return new List<IInput>() {
                Inputs.AttackersAdvantage(actor),
                Inputs.AttackersSkill(actor),
                Inputs.AttackersRoll(actor),
                Inputs.DefendersAdvantage(opponenet),
                Inputs.DefendersRoll(opponenet),
                Inputs.DefendersSkill(opponenet),
                Inputs.DefendersWep(opponenet),
                Inputs.AttackersWep(actor),
                Inputs.TestDifficulty(actor),
                Inputs.DefenceTestDifficulty(opponenet) };
        }

        /// <summary>
        /// Before setup, only the actor is listed.
        /// </summary>
        public List<IActor> Actors => opponenet == null ? new List<IActor>() { actor } : new List<IActor>() { actor,opponenet};
    }
}
