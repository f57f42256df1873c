using System;                            // Pour TimeSpan et EventArgs
using System.Windows;                    // Bibliothèque WPF principale
using System.Windows.Controls;           // Pour les contrôles (Border, Grid...)
using System.Windows.Input;             // Pour les événements souris et clavier
using System.Windows.Media;             // Pour les transformations et couleurs
using System.Windows.Threading;         // Pour le timer

namespace Stuck_Pixels
{
    public partial class WindowRepair : Window
    {
        // ---- PROPRIETES ----

        /// <summary>Position initiale de la souris lors du clic</summary>
        private Point PointDepartSouris;

        /// <summary>Position initiale du cadre lors du clic</summary>
        private Point PositionDepartCadre;

        /// <summary>Indique si le cadre est en train d'être déplacé</summary>
        private bool EstEnTrainDeGlisser;

        /// <summary>Compteur de secondes écoulées</summary>
        private int Sec;

        /// <summary>Timer qui incrémente le compteur toutes les secondes</summary>
        private DispatcherTimer MonTimer;

        /// <summary>Transformation de déplacement du cadre sur l'écran</summary>
        private readonly TranslateTransform TransformationDeplacement = new TranslateTransform();

        // ---- CONSTRUCTEUR ----

        /// <summary>
        /// Initialise la fenêtre de réparation et associe les événements
        /// </summary>
        public WindowRepair()
        {
            InitializeComponent(); // Lie le fichier XAML au code C#

            // The handler is attached as PreviewKeyDown in XAML, so keys are seen by the window
            // before any focused child such as the fixer control can handle them.
            this.Focusable = true; // Permet de recevoir les événements clavier

            // Démarre le contrôle du moniteur dès que la fenêtre est ouverte
            this.Loaded += (object S, RoutedEventArgs E) =>
            {
                // The fixer control is started on Loaded and stopped on Unloaded, so its work runs
                // only while the window is in the visual tree.
                ControleFixer.Demarrer();
            };

            // Arrête le contrôle du moniteur quand la fenêtre est fermée
            this.Unloaded += (object S, RoutedEventArgs E) =>
            {
                ControleFixer.Arreter();
            };

            // Hidden, not Collapsed, so the frame keeps its layout size while waiting for the '0'
            // key.
            CadreFixer.Visibility = Visibility.Hidden; // Cadre masqué au démarrage
            // The transform must be assigned once here because the drag handlers mutate this same
            // instance rather than creating new ones.
            CadreFixer.RenderTransform = TransformationDeplacement; // Active le déplacement

            Keyboard.Focus(this); // Donne le focus clavier à cette fenêtre

            MonTimer = new DispatcherTimer(); // Crée le timer
            MonTimer.Interval = TimeSpan.FromSeconds(1); // Intervalle d'1 seconde
            MonTimer.Tick += MonTimer_Tick; // Associe l'événement Tick
        }

        // ---- DEPLACEMENT DU CADRE ----

        /// <summary>
        /// Début du déplacement du cadre (clic gauche enfoncé)
        /// </summary>
        private void CadreFixer_MouseLeftButtonDown(object Sender, MouseButtonEventArgs E)
        {
            EstEnTrainDeGlisser = true; // Active le mode déplacement
            PointDepartSouris = E.GetPosition(this); // Enregistre la position souris
            // The frame position lives in the TranslateTransform, not in layout margins, so the
            // start offset is read back from it; a drag continues from wherever the previous one
            // ended.
            PositionDepartCadre = new Point(TransformationDeplacement.X, TransformationDeplacement.Y); // Enregistre position cadre
            // Capture keeps MouseMove and MouseLeftButtonUp arriving at the frame when the cursor
            // leaves it or the window; without it a fast drag would stop following and the button
            // release could be missed, leaving the drag mode on.
            CadreFixer.CaptureMouse(); // Capture la souris pour ne pas la perdre hors cadre
        }

        /// <summary>
        /// Déplacement du cadre pendant que la souris bouge
        /// </summary>
        private void CadreFixer_MouseMove(object Sender, MouseEventArgs E)
        {
            if (EstEnTrainDeGlisser) // Si on est en mode déplacement
            {
                // The offset is measured in window coordinates, not frame coordinates, because the
                // frame itself moves under the cursor and positions relative to it would shift
                // during the drag.
                Vector DeplacementSouris = E.GetPosition(this) - PointDepartSouris; // Calcule le déplacement souris
                TransformationDeplacement.X = PositionDepartCadre.X + DeplacementSouris.X; // Met à jour X
                TransformationDeplacement.Y = PositionDepartCadre.Y + DeplacementSouris.Y; // Met à jour Y
            }
        }

        /// <summary>
        /// Fin du déplacement du cadre (clic gauche relâché)
        /// </summary>
        private void CadreFixer_MouseLeftButtonUp(object Sender, MouseButtonEventArgs E)
        {
            // Checking the flag ensures capture is released only for a drag this frame started.
            if (EstEnTrainDeGlisser) // Si on était en mode déplacement
            {
                EstEnTrainDeGlisser = false; // Désactive le mode déplacement
                CadreFixer.ReleaseMouseCapture(); // Libère la souris
            }
        }

        // ---- GESTION DES TOUCHES CLAVIER ----

        /// <summary>
        /// Réagit aux touches du clavier pour changer la couleur du fond ou fermer
        /// </summary>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Touche '0' : affiche le cadre de réparation et démarre le timer
            if (e.Key == Key.D0 || e.Key == Key.NumPad0)
            {
                CadreFixer.Visibility = Visibility.Visible;
                // Start has no effect on a timer that is already running, so pressing '0' again
                // neither restarts nor extends the countdown.
                MonTimer.Start();
            }

            // Touche '1' : fond noir
            if (e.Key == Key.D1 || e.Key == Key.NumPad1)
            {
                // Each colour key builds a new brush; the colour keys only change the background
                // and never stop or restart the timer.
                this.Background = new SolidColorBrush(Color.FromRgb(0, 0, 0));
            }

            // Touche '2' : fond blanc
            if (e.Key == Key.D2 || e.Key == Key.NumPad2)
            {
                this.Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
            }

            // Touche '3' : fond gris
            if (e.Key == Key.D3 || e.Key == Key.NumPad3)
            {
                this.Background = new SolidColorBrush(Color.FromRgb(128, 128, 128));
            }

            // Touche '4' : fond rouge vif
            if (e.Key == Key.D4 || e.Key == Key.NumPad4)
            {
                this.Background = new SolidColorBrush(Color.FromRgb(255, 0, 0));
            }

            // Touche '5' : fond rouge pâle
            if (e.Key == Key.D5 || e.Key == Key.NumPad5)
            {
                this.Background = new SolidColorBrush(Color.FromRgb(255, 100, 100));
            }

            // Touche '6' : fond vert vif
            if (e.Key == Key.D6 || e.Key == Key.NumPad6)
            {
                this.Background = new SolidColorBrush(Color.FromRgb(0, 255, 0));
            }

            // Touche '7' : fond vert pâle
            if (e.Key == Key.D7 || e.Key == Key.NumPad7)
            {
                this.Background = new SolidColorBrush(Color.FromRgb(100, 255, 100));
            }

            // Touche '8' : fond bleu vif
            if (e.Key == Key.D8 || e.Key == Key.NumPad8)
            {
                this.Background = new SolidColorBrush(Color.FromRgb(0, 0, 255));
            }

            // Touche '9' : fond bleu pâle
            if (e.Key == Key.D9 || e.Key == Key.NumPad9)
            {
                this.Background = new SolidColorBrush(Color.FromRgb(100, 100, 255));
            }

            // Touche Echap : ferme la fenêtre
            if (e.Key == Key.Escape)
            {
                // Escape closes immediately, whether or not the countdown has started.
                this.Close();
            }
        }

        // ---- TIMER ----

        /// <summary>
        /// Appelé chaque seconde : incrémente le compteur et arrête si la durée max est atteinte
        /// </summary>
        private void MonTimer_Tick(object sender, EventArgs e)
        {
            Sec++; // Incrémente le compteur

            // Sec counts ticks since the first '0' press and is never reset, so the window closes
            // on the tick where Sec first exceeds MainWindow.Max, about Max + 1 seconds after the
            // start; with Max = 60 that is the 61st tick.
            if (Sec > MainWindow.Max) // Si la durée maximale est atteinte
            {
                MonTimer.Stop(); // Arrête le timer
                this.Close(); // Ferme la fenêtre
            }
        }
    }
}
