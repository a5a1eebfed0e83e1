/*
 * Queues ten demo tasks under one group name on the shared TaskManager instance, then asks it to
 * execute that group. Each task carries a delegate to the Calculate method of its own
 * PropagationCalculatorA, which receives the TaskItem itself. The calculator checks cancellation
 * before and during a 1000-step loop, reports progress, and calls Completed on success.
 * PropagationCalculatorB is a simpler calculator that only counts, logs and sleeps.
 */
using System;

using LibCore;

namespace SolraLia
{
    public static class TaskManagerTest
    {
        public static void Test()
        {
            for (int i = 0; i < 10; i++)
            {
                // A fresh calculator per task keeps m_Value private to that task, so its progress
                // runs from 1 to 1000.
                PropagationCalculatorA pca = new PropagationCalculatorA();
                TaskItemDelegate b_Delegate = new TaskItemDelegate(pca.Calculate);
                TaskItem newTask = new TaskItem("GroupA", "Task A" + i.ToString(), "Task A1 Description", 0,
                    WorkItemPriority.Normal, true, b_Delegate, pca, null);

                TaskManager.Instance.AddTaskItem(newTask);
            }

            // Uses the same group name given to every TaskItem above, so this call targets all ten
            // tasks.
            TaskManager.Instance.ExecuteGroup("GroupA");

            return;
        }

    }
    public class PropagationCalculatorA
    {
        private int m_Value;
        public Object Calculate(TaskItem a_Task)
        {
            

            // Checked before InitializeTask, so a task cancelled while still queued returns false
            // without starting progress; AcknowledgeCancel precedes every cancel return.
            if (a_Task.Cancelled)
            {
                a_Task.AcknowledgeCancel();
                Console.WriteLine("Task " + a_Task.Name + " is cancelled");
                return false;
            }

            a_Task.InitializeTask();
            // The range matches the loop count, so the final value of 1000 is reached only because
            // this instance starts from zero.
            a_Task.InitializeTaskProgress(0, 1000);
      
            // Calculate!
            for (int i = 0; i < 1000; i++)
            {
                m_Value++;

                a_Task.ProgressValue = m_Value;

                if (a_Task.Cancelled)
                {
                    a_Task.AcknowledgeCancel();
                    Console.WriteLine("Task " + a_Task.Name + " is cancelled");
                    return false;
                }

                Console.WriteLine("Task " + a_Task.Name + " >>> PropagationCalculatorA Thread= " + System.Threading.Thread.CurrentThread.Name + "  CalculatedValue = " + m_Value.ToString());
                // At 50 ms per step, a task that is not cancelled runs for about 50 seconds, and
                // cancellation is noticed only between steps.
                System.Threading.Thread.Sleep(50);
            }

            a_Task.Completed();
            return true;
        }
    }

    public class PropagationCalculatorB
    {
        private int m_Value;
        public Object Calculate(TaskItem a_Task)
        {
            
            m_Value++;
            Console.WriteLine("PropagationCalculatorB Thread= " + System.Threading.Thread.CurrentThread.Name +  "  CalculatedValue = " + m_Value.ToString());
            // Unlike calculator A, this never checks Cancelled or reports progress, so each call
            // blocks about 10 seconds and returns true.
            System.Threading.Thread.Sleep(10000);
            return true;
        }


    }
}
