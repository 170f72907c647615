/*
 * A condition that pushes its actor to the end of the initiative order for one go. StartGo adds a
 * -100 Initiative modifier and marks the go as started, EndGo clears the modifiers, and
 * RemoveConditions.EndTurn drops the condition once its go has started.
 */
using RPGHelper.Actors;
using RPGHelper.Stats;
using System;
using System.Runtime.Serialization;

namespace RPGHelper.Conditions
{
    [Serializable]
    class GoLast : ConditionBase
    {
        public bool GoHasStarted { get; private set; } = false;

        public GoLast(string description,IActor actor) : base(description,actor)
        {
            

        }

        public override void EndGo()
        {
            if (GoHasStarted)
            {
                Modifiers.Clear();
            }
        }

        public override void StartGo()
        {
            GoHasStarted = true;
            // Each call adds another modifier, so two StartGo calls before an EndGo leave two -100
            // modifiers in the list.
            Modifiers.Add(new Modifier("Go last", "Initiative", -100));
        }



        public GoLast(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            GoHasStarted = (bool)info.GetValue("GoHasStarted", typeof(bool));
        }


        
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("GoHasStarted", GoHasStarted, typeof(bool));
            base.GetObjectData(info, context);

        }
    }
}
