/*
 * A stackable condition on an actor, carrying stat modifiers, a description, and hooks called at
 * the start and end of a go.
 */
using RPGHelper.Actors;
using RPGHelper.Stats;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RPGHelper.Conditions
{
    public interface ICondition : ISerializable
    {
        List<Modifier> Modifiers { get; }
        string Description { get; }
        string Name { get; }
        void StartGo();
        void EndGo();

        int Number { get; }
        void Stack();

        void SetActor(IActor actor);
    }
}
