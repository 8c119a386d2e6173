/*
 * Keeps one global stack of BackEvent handlers: PushEvent adds one, DoClose pops the newest and
 * runs its handler, DoTuchClose pops it without running it, and stackClear drops them all. Both
 * pop methods do nothing on an empty stack.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class CloseManager
{
		public class BackEvent
		{
				public delegate void BackEventHandler ();
				public BackEventHandler handler;
				String id;
				public BackEvent (BackEventHandler h)
				{
						handler = h;
				}
		}

		public static Stack stack = new Stack ();

		public static void stackClear ()
		{
				stack.Clear ();
		}
	
		public static void PushEvent (BackEvent e)
		{
				stack.Push (e);
		}
		public static int getStaticCont ()
		{
				return stack.Count;
		}

		public static void DoClose ()
		{
				if (stack.Count == 0) {
						return;
				}
				BackEvent e = stack.Pop () as BackEvent;
				e.handler (); 
		}

		public static void DoTuchClose ()
		{
				if (stack.Count == 0) {
						return;
				}
				BackEvent e = stack.Pop () as BackEvent;
		}
}
/*  控制全局关闭*/
