using System;
using System.Collections;
using System.Windows;
using System.Windows.Media.Imaging;
namespace WorkplaceAngel.Pages
{
    /// <summary>
    /// Seite, die die Übungen mit Beschreibung und Bildanimation anzeigt und nach Körperregion filtern lässt.
    /// </summary>
    public partial class Exercises : System.Windows.Controls.Page  
    {
        // ArrayList für die gesammelten Übungen
        private ArrayList exercises = new ArrayList() ;
        private int animationDuration;
        private int currentFrame; 
        // die gerade angezeigte Übung - ist meistens 0 außer wenn auf einer anderen Region gefiltert wird
        private int currentExercise;
        // die liste der verfügbaren Frames - liegen in einem Unterordner von Ressources mit dem Namen Übungen
        private ArrayList frames = new ArrayList();
        // Timer der den Animator füttert
        private System.Windows.Threading.DispatcherTimer AnimationTimer = new System.Windows.Threading.DispatcherTimer();
        // array der vorhandenen Körperregionen
        private ArrayList bodyRegions = new ArrayList();
        // text im Filter
        private string region = "";
        
        // Konstruktor - initialisiert Eigenschaften der Seite und Datenstrukturen, erzeugt außerdem
        // die Filter Buttons.
        public Exercises()
        {
            
            InitializeComponent();
            // The exercises must be loaded before ShowExercise(0) runs at the end of the
            // constructor, because that call indexes the list.
            InitExercises();
            InitBodyRegions();
         
            foreach (string bodyRegion in bodyRegions)
            {
                System.Windows.Controls.Button FilterSelector = new System.Windows.Controls.Button();
                // The name carries the region in lower case, and FilterExercisesClick later cuts
                // it out again after the underscore.
                FilterSelector.Name = "filter_" + bodyRegion.ToLower();
                FilterSelector.Content = bodyRegion;
                FilterSelector.Click += new System.Windows.RoutedEventHandler(FilterExercisesClick);
                FilterSelector.Style = (System.Windows.Style) FindResource("NavigationLinkStyle");
                FilterSelector.Template = (System.Windows.Controls.ControlTemplate)FindResource("NavigationLinkTemplate");
                FilterPanel.Children.Add(FilterSelector);
            }
            currentExercise = 0;
            // hier wird der Event Handler für den Animator initialisiert. Der Timer steht oben schon als Instanz der Klasse
            // AnimationTimer bereit.
            AnimationTimer.Tick += new EventHandler(ShowNextFrame);
            // This needs at least one exercise. An empty list makes the index 0 fail.
            ShowExercise(currentExercise);
            
        }
        // Initialisierung der Informationen der Übungen, die in den Ressourcen liegen
        public void InitExercises()
        {
            System.Resources.ResourceManager myResourceManager = new System.Resources.ResourceManager(typeof(WorkplaceAngel.Properties.Resources));
            // The resource must be a string holding XML with an exercises root element. Otherwise
            // the cast or Parse throws.
            System.Xml.Linq.XDocument xmlData = System.Xml.Linq.XDocument.Parse((String)myResourceManager.GetObject("exercises"));
            exercises.Clear();

            // wenn keine Region angegeben ist werden alle Übungen hinzugefügt
            foreach (System.Xml.Linq.XElement exercise in xmlData.Element("exercises").Elements("exercise"))
            {
                // An empty region means no filter, so every exercise is loaded. The field starts
                // as "", so the first load takes all exercises.
                if (region != "")
                {
                    if ((String)exercise.Element("region") == region)
                    {
                        exercises.Add(exercise);
                    }
                }
                else
                {
                    exercises.Add(exercise);
                    
                }
            }
        }
        
        public void InitBodyRegions()
        {
            // durchläuft die Übungen in den Ressourcen und sammelt alle vorhandenen Körperregionen
            System.Resources.ResourceManager myResourceManager = new System.Resources.ResourceManager(typeof(WorkplaceAngel.Properties.Resources));
            System.Xml.Linq.XDocument xmlData = System.Xml.Linq.XDocument.Parse((String)myResourceManager.GetObject("exercises"));
            ArrayList regions = new ArrayList();
            foreach (System.Xml.Linq.XElement exercise in xmlData.Element("exercises").Elements("exercise"))
            {
                
                regions.Add((String)exercise.Element("region"));
            }
            // über Boollean wird geprüft ob eine Region bereits vorhanden ist
            bool exists = false;

            foreach (string s in regions)
            {
                foreach (string x in bodyRegions)
                {
                    // The inner loop only sets the flag. Line 108 resets it so each collected
                    // region is checked on its own.
                    if (x != null &&  s != null && x.Equals(s))
                    {
                        exists = true;
                    }
                }
                if (!exists)
                {
                    bodyRegions.Add(s);
                }
                exists = false;
            }
            // Sorting fixes the order in which the filter buttons are created.
            bodyRegions.Sort();

           }

        // hier wird die erste Übung entnommen
        private System.Xml.Linq.XElement GetFirstExercise()
        {
            return (System.Xml.Linq.XElement) exercises[0];
        }

        // eine Übung wird mit den entsprechenden Attributen angezeigt - Text und Frames die für das Animiren durch laufen werden
        private void ShowExercise(int number)
        {
            // animation muss immer gestoppt werden
            StopAnimation();
            // Übung wird entnommen
            System.Xml.Linq.XElement exercise = (System.Xml.Linq.XElement)exercises[number];
            // der Beschreibungstext wird in das BBCode-Parser Control geschrieben
            this.ExerciseText.BBCode = (string) exercise.Element("description");
            // Frames werden ermittelt
            frames = new ArrayList();
            // Frame names are collected in the order of the image elements, which is the playback
            // order.
            foreach (System.Xml.Linq.XElement frame in exercise.Element("animation").Element("images").Elements("image"))
            {
                frames.Add((string)frame);
            }
            // das Animations Intervall wird ebenfalls ermittelt und in die angegebene Datenstruktur geschrieben
            animationDuration = (int)exercise.Element("animation").Element("interval");
            StartAnimation();
        }

        // zeigt die nächste Übung an, nach der letzten wieder die erste
        private void ShowNextExercise(object sender, System.Windows.RoutedEventArgs e)
        {
            StopAnimation();
            // Exercises wrap around the same way. After the last index the list starts again at 0.
            if (currentExercise < this.exercises.Count - 1)
            {
                currentExercise++;
            }
            else
            {
                currentExercise = 0;
            }
            ShowExercise(currentExercise);
        }

        // zeigt den aktuellen Frame und startet den Timer, wenn ein Intervall angegeben ist
        private void StartAnimation()
        {
            // This indexes the frame list directly, so every exercise needs at least one image
            // element. After StopAnimation this is always frame 0.
            SetImageSource(frames[currentFrame].ToString());
            // With an interval of 0 or less the timer is not started, and only the first frame
            // stays visible.
            if (animationDuration > 0)
            {

                        AnimationTimer.Interval = TimeSpan.FromMilliseconds(animationDuration);
                        AnimationTimer.Start();
            }
        }

        // stoppt den Timer und setzt die Frames zurück
        private void StopAnimation()
        {
            // StopAnimation replaces the frame list and resets currentFrame to 0. ShowExercise
            // therefore has to stop before it fills frames, or the new frames would be thrown
            // away.
            frames = new System.Collections.ArrayList();
            animationDuration = 0;
            currentFrame = 0;
            AnimationTimer.Stop();
        }

        // zeigt den nächsten Frame, getaktet durch den Tick des Timers
        private void ShowNextFrame(object source, EventArgs e)
        {
            // Frames cycle in a loop. With 3 frames the order is 0, 1, 2, 0, and so on.
            if (currentFrame < frames.Count-1)
            {
                currentFrame++;
            }
            else
            {
                currentFrame = 0;
            }
            SetImageSource(frames[currentFrame].ToString());
        }

        // setzt das angezeigte Bild über den Dispatcher
        private delegate void DummyDelegate();
        private void SetImageSource(string filename)
        {
            // dummy delegate because dispatcher didnt let me pass the closure/parameter
            this.Dispatcher.Invoke((System.Windows.Threading.DispatcherPriority.Normal), new DummyDelegate(() =>
            {   
                    // This is a relative pack URI into the Exercices folder of the WorkplaceAngel
                    // assembly. The file name comes from the text of an image element.
                    Uri uri = new Uri("/WorkplaceAngel;component/Resources/Exercices/" + filename, UriKind.Relative);
                    ExerciseAnimation.Source = new System.Windows.Media.Imaging.BitmapImage(uri); 
            }));
        }

        // Filter nach Region
        private void FilterExercisesClick(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.Controls.Button button = (System.Windows.Controls.Button)sender;
            // The region is read back from the button name built in the constructor, so it is
            // always the lower-cased text after the first underscore. For example, "Nacken"
            // becomes "filter_nacken", which gives "nacken".
            this.region = button.Name.Substring(button.Name.IndexOf('_') + 1);
            FilterExercises();
        }

        // findet eine Übung die der angegebenen Region entspricht
        private void FilterExercises()
        {
            // i counts the position in the exercises list so that it can be passed to
            // ShowExercise.
            int i = 0;
            foreach (System.Xml.Linq.XElement exercise in exercises)
            {
                // The stored region is lower case, so the exercise's region is lowered too before
                // comparing. Only the first match is shown, and its index refers to the current
                // exercises list.
                if (((String)exercise.Element("region")).ToLower() == this.region)
                {
                    currentExercise = i;
                    ShowExercise(i);
                    break;
                }
                i++;
            }
        }
            
        // navigiert zurück zur Hauptseite
        private void ShowMainPage(object sender, System.Windows.RoutedEventArgs e)
        {
            MainPage Hauptseite = new MainPage();
            this.NavigationService.Navigate(Hauptseite);
        }

        // beendet die Übungen: versteckt das Hauptfenster oder kehrt zur Hauptseite zurück
        private void FinishClick(object sender, System.Windows.RoutedEventArgs e)
        {
            // When MainWindow.FirstPage equals 2, the main window is hidden instead of navigating
            // away.
            if (MainWindow.FirstPage == 2)
            {
                ((WorkplaceAngel.Base)Application.Current.MainWindow).mainWindow.Hide();
            }
            else
            {
                MainPage Hauptseite = new MainPage();
                this.NavigationService.Navigate(new System.Uri("Pages/MainPage.xaml", UriKind.Relative));
            }
        }
    }
}
