/*
 * Shared base for conditions that an actor carries: it keeps a description, a stack count that
 * starts at 1, a live list of stat modifiers and the owning actor. Subclasses override the StartGo
 * and EndGo hooks, which do nothing here, and may override Name. GetObjectData writes the
 * description, the count and the modifiers as an array. The serialization constructor reads them
 * back into a raw array, and the OnDeserialized callback turns that array into the list once the
 * object graph is complete. The actor is not written, so a restored condition needs SetActor
 * before any hook uses it.
 */
using RPGHelper.Actors;
using RPGHelper.Stats;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RPGHelper.Conditions
{
    [Serializable]
    abstract class ConditionBase : ICondition, ISerializable
    {
        protected List<Modifier> modifiers = null;

        /// <summary>
        /// Holds the deserialized modifiers only until SetValuesOnDeserialized copies them into
        /// modifiers.
        /// </summary>
        Modifier[] modifiersRaw;

        protected string discription;

        int number =1;
            
        protected IActor actor;

       



        public ConditionBase(string description,IActor actor)
        {
            this.discription = description;
            modifiers = new List<Modifier>();
            this.number = 1;
            this.actor = actor;
        }

        public List<Modifier> Modifiers 
        {
            get 
            { return modifiers; }
        }


        public string Description
        {
            get { return discription; }
        }


        public virtual string Name
        {
            get { return GetType().Name; }
        }


        public int Number
        {
            get { return number; }
        }

        public virtual void Stack()
        {
          this.number++;
            
        }

        public virtual void EndGo()
        {
           
        }



        public virtual void StartGo()
        {
            
        }

        public void SetActor(IActor actor)
        {
            this.actor = actor;
        }


        
        public ConditionBase(SerializationInfo info, StreamingContext context)
        {
            discription =(string) info.GetValue("description", typeof(string));
            number = (int)info.GetValue("Number", typeof(int));
            this.modifiersRaw =info.GetValue("Modifiers",typeof(object)) as Modifier[] ;
            
        }

        [OnDeserialized]
        void SetValuesOnDeserialized(StreamingContext context)
        {
            modifiers = new List<Modifier>(modifiersRaw);
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("description", discription, typeof(string));
            info.AddValue("Number", number, typeof(int));
            info.AddValue("Modifiers", Modifiers.ToArray() , typeof(Object));
            

        }
    }
}
