-- CarGallery01 on MariaDB: the tables of CarGallery01.edmx, its user and the seed administrator
-- (login admin / admin123; the password is stored as Crypto.Encrypt("admin123", "admin123")).
-- Safe to load again: nothing that exists is dropped or changed.
CREATE DATABASE IF NOT EXISTS CarGallery01 CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'cargallery'@'localhost' IDENTIFIED BY 'cargallery';
GRANT ALL PRIVILEGES ON CarGallery01.* TO 'cargallery'@'localhost';
USE CarGallery01;

CREATE TABLE IF NOT EXISTS tbl_user (
    username VARCHAR(50) NOT NULL PRIMARY KEY,
    password VARCHAR(100) NULL,
    name VARCHAR(50) NULL
);

CREATE TABLE IF NOT EXISTS tbl_posts (
    id VARCHAR(100) NOT NULL PRIMARY KEY,
    username VARCHAR(50) NOT NULL,
    title VARCHAR(200) NULL,
    description LONGTEXT NULL,
    img VARCHAR(200) NULL,
    visits BIGINT NOT NULL,
    datetime DATETIME NOT NULL,
    slide BOOL NOT NULL,
    comment BOOL NOT NULL,
    CONSTRAINT FK_tbl_posts_tbl_user FOREIGN KEY (username) REFERENCES tbl_user (username)
);

CREATE TABLE IF NOT EXISTS tbl_comments (
    id VARCHAR(100) NOT NULL PRIMARY KEY,
    post_id VARCHAR(100) NOT NULL,
    name VARCHAR(100) NULL,
    email VARCHAR(100) NULL,
    description LONGTEXT NULL,
    datetime DATETIME NOT NULL,
    ip VARCHAR(50) NULL,
    confirmed VARCHAR(50) NULL,
    CONSTRAINT FK_tbl_comments_tbl_posts FOREIGN KEY (post_id) REFERENCES tbl_posts (id)
);

CREATE TABLE IF NOT EXISTS sysdiagrams (
    name VARCHAR(128) NOT NULL,
    principal_id INT NOT NULL,
    diagram_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    version INT NULL,
    definition LONGBLOB NULL
);

INSERT IGNORE INTO tbl_user (username, password, name) VALUES ('admin', 'yFFabPdYSCbsBqLZSz6ILw==', 'Administrator');
