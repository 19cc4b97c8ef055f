/*
 * Passes monster events on to three delegate fields that other code assigns, and listens for them
 * only while the component is enabled. A move-start or critical-hit event just invokes its
 * delegate. A death event is acted on at most once, and only when this monster's health is at zero
 * or below; after that, killed stays true. With TEST_Monster set, the death is also recorded in
 * the Test_simulator lists. If this was the last alive monster, it ends the level, may drop a
 * reward and advances the level counter.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using MoreMountains.Tools;
using MoreMountains.Feedbacks;
using MoreMountains.InventoryEngine;
using MoreMountains.TopDownEngine;


namespace Dorsatra.Roguelike.TopDown_Custom
{
	/// <summary>
	/// A monster character that relays its monster events to its delegates
	/// </summary>
	public class TopDown_custom_monster : TopDown_custom_character,
	MMEventListener<TopDownEngineEvent>,
		MMEventListener<MMDamageTakenEvent>,
		MMEventListener<Roguelike_monster_event>
	{
		public bool TEST_Monster;
		public bool killed;
		public delegate void Delegate_monster_critical_hitted ();
		public Delegate_monster_critical_hitted delegate_monster_critical_hitted;

		public delegate void Delegate_monster_move_start ();
		public Delegate_monster_move_start delegate_monster_move_start;

		public delegate void Delegate_monster_death ();
		public Delegate_monster_death delegate_monster_death;

        #region event handling

        public void OnMMEvent(Roguelike_monster_event eventType)
        {
            switch (eventType.eventType)
            {
                case Roguelike_Monster_event_type.Move_start:
					delegate_monster_move_start?.Invoke();

					break;
				case Roguelike_Monster_event_type.Death:

					if (_health.CurrentHealth > 0)
                    {
						return;
                    }
					// killed is set before the delegate runs, so any later death event for this
					// monster returns here, including one raised from inside the delegate.
					if (killed)
					{
						return;
					}

					killed = true;
					delegate_monster_death?.Invoke();
					

					if (TEST_Monster)
					{
						Test_simulator.instance.dead_monsters.Add(this.gameObject);
						// While more than one monster is listed as alive, this one is only removed
						// and the level goes on.
						if (Test_simulator.instance.alive_monsters.Count > 1)
						{
							if (Test_simulator.instance.alive_monsters.Contains(this.gameObject))
							{
								Test_simulator.instance.alive_monsters.Remove(this.gameObject);
							}

						}
						else if (Test_simulator.instance.alive_monsters.Count <= 1 && Test_simulator.instance.alive_monsters.Contains(this.gameObject))
						{
							// Only when this monster is the last entry does the level end; an
							// empty list or a different last monster leads to nothing further.
							Test_simulator.instance.alive_monsters.Remove(this.gameObject);
							Test_simulator.instance.level_start = false;
							// Rewards drop on level 1 and on every level divisible by 3 (for
							// example 3, 6 or 9); levels 2, 4 and 5 drop nothing but still
							// advance.
							if(Test_simulator.instance.level == 1 || Test_simulator.instance.level % 3 == 0)
							{
								if(Test_simulator.instance.reward_type == Random_or_progress_reward.Progress)
                                {
									if( UnityEngine.Random.Range(0, 100) > 100)
									{
										Test_simulator.instance.Drop_progress_reward(Test_simulator.instance.current_created_progress_bolt_reward_list);
									}
									else
                                    {
										Test_simulator.instance.Drop_progress_reward(Test_simulator.instance.current_created_progress_critical_reward_list);
									}
                                }
                                else
                                {
									Test_simulator.instance.Drop_random_reward(Test_simulator.instance.current_created_random_reward_list);
								}

							}
							// The level counter moves on only here, when the last listed monster
							// dies.
							Test_simulator.instance.level += 1;
						}
					}
					break;

				case Roguelike_Monster_event_type.Critical_hitted:

					delegate_monster_critical_hitted?.Invoke();

					break;
			}

        }

        /// <summary>
        /// Left empty: engine and damage-taken events are subscribed to but cause no action.
        /// </summary>
        public void OnMMEvent(TopDownEngineEvent eventType)
	    {

	    }

	    public void OnMMEvent(MMDamageTakenEvent eventType)
        {
        }

        #endregion

        #region OnEnable OnDisable

        protected override void OnEnable()
        {
            base.OnEnable();

            // Each subscription is undone one for one in OnDisable, so a disabled monster gets
            // none of the three event types.
            this.MMEventStartListening<TopDownEngineEvent> ();
	        this.MMEventStartListening<MMDamageTakenEvent> ();
			this.MMEventStartListening<Roguelike_monster_event>();
		}

        protected override void OnDisable()
        {
            base.OnDisable();

            this.MMEventStopListening<TopDownEngineEvent> ();
	        this.MMEventStopListening<MMDamageTakenEvent> ();
			this.MMEventStopListening<Roguelike_monster_event>();
		}

        #endregion
    }
}
