/*
 * Contract for an action: it collects typed inputs, runs its test, and exposes the resulting
 * effects and the actors involved.
 */
using RPGHelper.Actions.Effects;
using RPGHelper.Actors;
using RPGHelper.Tests.DifficultyModifiers;
using System;
using System.Collections.Generic;

namespace RPGHelper.Actions
{
    public interface IAction
    {
        Guid ID { get; }

        string Description { get; set; }
        List<IInput> ActionInputs { get; }

        void SubmitTestInputs(List<IInput> actionInputs);
        void TakeTest();
        List<IEffect> Effects { get; }
        List<IActor> Actors { get; }

        bool Completed { get; }
    }
}
